/*
 * Checks a by-uid lookup request, requiring a non-empty Id that passes TryParseValidGuid.
 */
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Localization.Resources;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Common;

public class GetByUidRequestValidator : AbstractValidator<IGetByUidRequest>
{
    public GetByUidRequestValidator()
    {
        // WithMessage attaches only to the Must check, so a TryParseValidGuid failure reports the
        // localized InvalidGuidString while an empty Id keeps the default message.
        RuleFor(x => x.Id)
            .NotEmpty()
            .Must(x => x.TryParseValidGuid())
            .WithMessage(ErrorStrings.InvalidGuidString);
    }
}
