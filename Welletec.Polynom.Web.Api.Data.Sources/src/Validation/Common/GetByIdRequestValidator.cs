/*
 * Checks a lookup by numeric id and type: ObjectId must be positive and TypeId a defined enum
 * value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Common;

public class GetByIdRequestValidator : AbstractValidator<IGetByIdRequest>
{
    public GetByIdRequestValidator()
    {
        // Zero fails both rules; -5 passes NotEmpty and fails only GreaterThan.
        RuleFor(x => x.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.TypeId)
            .NotNull()
            .IsInEnum();
    }
}
