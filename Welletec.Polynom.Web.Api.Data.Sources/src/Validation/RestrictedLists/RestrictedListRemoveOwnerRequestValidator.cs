/*
 * Validates a request that removes an owner from a restricted list. It requires a positive list
 * object id, a non-null owner, a positive owner id and a defined owner type.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.RestrictedLists;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.RestrictedLists;

public class RestrictedListRemoveOwnerRequestValidator : AbstractValidator<IRemoveOwnerRestrictedListRequest>
{
    public RestrictedListRemoveOwnerRequestValidator()
    {
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Owner).NotNull();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum();
    }
}
