/*
 * Validates get-all measure requests: StorageId may be omitted, but a supplied value must pass
 * TryParseValidGuid.
 */
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Measure;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Measure
{
    public class GetAllMeasureRequestValidator : AbstractValidator<IGetAllMeasureRequest>
    {
        public GetAllMeasureRequestValidator()
        {
            // The When clause skips the check for null, so an omitted StorageId always passes.
            RuleFor(x => x.StorageId)
                .Must(x => x.TryParseValidGuid())
                .When(x => x.StorageId != null);
        }
    }
}
