/*
 * Reports errors unless a get-by-id request has a positive object id and a type id that is a
 * declared enum member.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.MeasureEntity
{
    public class ByIdMeasureEntityRequestValidator : AbstractValidator<GetByIdMeasureEntityRequest>
    {
        public ByIdMeasureEntityRequestValidator()
        {
            // 0 fails both checks; -3 fails only GreaterThan.
            RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.TypeId).NotNull().IsInEnum();
        }
    }
}
