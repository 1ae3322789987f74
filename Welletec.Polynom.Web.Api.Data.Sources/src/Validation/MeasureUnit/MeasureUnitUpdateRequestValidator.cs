/*
 * Validates a measure unit update request: ObjectId must be a positive number, and the name, code,
 * designation and remaining fields are each registered as a rule.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureUnit;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.MeasureUnit;

public class MeasureUnitUpdateRequestValidator : AbstractValidator<IUpdateMeasureUnitRequest>
{
    public MeasureUnitUpdateRequestValidator()
    {
        // An unset ObjectId of 0 fails both NotEmpty and GreaterThan(0), while -3 fails only the
        // second check.
        RuleFor(x => x.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.Name);

        RuleFor(x => x.Code);

        RuleFor(x => x.Designation);

        RuleFor(x => x.FromBasicFactor);

        RuleFor(x => x.FromBasicOffset);

        RuleFor(x => x.CodeOkei);

        RuleFor(x => x.InternationalDesignationOkei);

        RuleFor(x => x.InternationalLiteralDesignation);

        RuleFor(x => x.LiteralDesignation);
    }
}
