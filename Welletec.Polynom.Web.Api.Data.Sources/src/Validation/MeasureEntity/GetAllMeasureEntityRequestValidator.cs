/*
 * Validates get-all measure-entity requests: StorageId is optional, but a supplied value must pass
 * TryParseValidGuid.
 */
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.MeasureEntity;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.MeasureEntity;

public class GetAllMeasureEntityRequestValidator : AbstractValidator<IGetAllMeasureEntityRequest>
{
    public GetAllMeasureEntityRequestValidator()
    {
        // When the value is null, the Must check is skipped, so a request without a storage id is
        // accepted.
        RuleFor(x => x.StorageId)
            .Must(x => x.TryParseValidGuid())
            .When(x => x.StorageId != null);
    }
}
