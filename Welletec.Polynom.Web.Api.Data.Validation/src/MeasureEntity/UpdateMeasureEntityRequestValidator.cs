/*
 * Validates an update request for a measure entity by checking that its object id is not empty.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.MeasureEntity
{
    public class UpdateMeasureEntityRequestValidator : AbstractValidator<UpdateMeasureEntityRequest>
    {
        public UpdateMeasureEntityRequestValidator()
        {
            // NotEmpty rejects null and the type's default value, such as 0 for a number.
            RuleFor(x => x.ObjectId).NotEmpty();

            RuleFor(x => x.Name);
            RuleFor(x => x.Code);
            RuleFor(x => x.BasicUnit);
        }
    }
}
