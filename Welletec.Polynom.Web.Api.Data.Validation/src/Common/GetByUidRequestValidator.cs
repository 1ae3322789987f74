/*
 * Requires GetByUidRequest.Id to be present and to be accepted by the TryParseValidGuid extension.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class GetByUidRequestValidator : AbstractValidator<GetByUidRequest>
{
    public GetByUidRequestValidator()
    {
        // Both checks belong to one rule. When the extension returns false, the failure carries
        // the localized InvalidGuidString text instead of the default Must message.
        RuleFor(x => x.Id)
            .NotEmpty().Must(x =>
            {
                return x.TryParseValidGuid();
            }).WithMessage(Localization.Resources.ErrorStrings.InvalidGuidString);
    }
}
