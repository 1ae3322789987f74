/*
 * Validates a restricted-list item request: the object id must be positive, and the owner's fields
 * are checked only when an owner is present.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.RestrictedLists;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.RestrictedLists;

public class RestrictedListOwnerSwitchItemRequestValidator : AbstractValidator<ISetItemRestrictedListRequest>
{
    public RestrictedListOwnerSwitchItemRequestValidator()
    {
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Owner).NotNull();
        // The When condition covers the whole chain, so a null owner reports only the NotNull
        // error from the line above.
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Owner != null);
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum().When(x => x.Owner != null);
        RuleFor(x => x.Value);
    }
}
