/*
 * Checks an identifier request as a whole, then checks its object id and type id separately.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class IdentifierRequestValidator : AbstractValidator<IdentifierRequest>
{
    public IdentifierRequestValidator()
    {
        // The whole identifier must be set and must differ from
        // IdentifierRequest.DefaultIdentifier.
        RuleFor(x => x).NotEmpty().NotEqual(IdentifierRequest.DefaultIdentifier);

        // The When condition tests the whole request rather than ObjectId, so this rule applies to
        // any request instance it is given.
        RuleFor(x => x.ObjectId).NotEmpty().When(x => x != null);
        RuleFor(x => x.TypeId).NotEmpty().When(x => x != null);
    }
}
