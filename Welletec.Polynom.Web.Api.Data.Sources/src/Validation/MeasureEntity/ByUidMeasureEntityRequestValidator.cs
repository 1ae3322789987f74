/*
 * Checks a get-by-uid measure entity request: the id must be non-empty and pass the guid check,
 * and a supplied storage id must pass the same check.
 */
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureEntity;
using Welletec.Polynom.Web.Localization.Resources;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.MeasureEntity;

public class ByUidMeasureEntityRequestValidator : AbstractValidator<IGetByUidMeasureEntityRequest>
{
    public ByUidMeasureEntityRequestValidator()
    {
        RuleFor(x => x.Id)
            .NotEmpty()
            .Must(x => x.TryParseValidGuid())
            .WithMessage(ErrorStrings.InvalidGuidString);

        When(x => x.StorageId != null, () =>
        {
            RuleFor(x => x.StorageId)
                .Must(x => x.TryParseValidGuid());
        });
    }
}
