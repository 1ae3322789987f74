/*
 * Checks a get-by-id measure unit request with the same rules as the measure entity variant: a
 * positive object id, a defined type and an optional guid storage id.
 */
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureUnit;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.MeasureUnit;

public class ByIdMeasureUnitRequestValidator : AbstractValidator<IGetByIdMeasureUnitRequest>
{
    public ByIdMeasureUnitRequestValidator()
    {
        RuleFor(x => x.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        // IsInEnum lets a null value through, so a null TypeId is rejected by NotNull instead.
        RuleFor(x => x.TypeId)
            .NotNull()
            .IsInEnum();

        When(x => x.StorageId != null, () =>
        {
            RuleFor(x => x.StorageId)
                .Must(x => x.TryParseValidGuid());
        });
    }
}
