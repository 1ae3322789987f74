/*
 * Validates get-by-code measure-entity requests: StorageId is optional, and any supplied value
 * must pass TryParseValidGuid.
 */
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureEntity;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.MeasureEntity;

public class GetByCodeMeasureEntityRequestValidator : AbstractValidator<IGetByCodeMeasureEntityRequest>
{
    public GetByCodeMeasureEntityRequestValidator()
    {
        // The When clause runs Must only for non-null values, so a null StorageId never produces
        // an error.
        RuleFor(x => x.StorageId)
            .Must(x => x.TryParseValidGuid())
            .When(x => x.StorageId != null);
    }
}
