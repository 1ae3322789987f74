using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using Welletec.Polynom.Web.Localization.Resources;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.MeasureEntity
{
    /// <summary>
    /// Запрос на получение физичской величины по UID
    /// </summary>
    public class ByUidMeasureEntityRequestValidator : AbstractValidator<GetByUidMeasureEntityRequest>
    {
        /// <summary>
        /// Запрос на получение физичской величины по UID
        /// </summary>
        public ByUidMeasureEntityRequestValidator()
        {
            // NotEmpty rejects null or blank text first; the Must rule then adds the localized
            // message when TryParseValidGuid returns false.
            RuleFor(x => x.Id)
                .NotEmpty()
                .Must(x => x.TryParseValidGuid())
                .WithMessage(ErrorStrings.InvalidGuidString);
        }
    }
}
