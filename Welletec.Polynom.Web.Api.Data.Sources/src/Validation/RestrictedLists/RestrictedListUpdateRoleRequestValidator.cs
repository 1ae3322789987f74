/*
 * Validates a role change on a restricted list: the object id must be positive, the type id must
 * be a defined enum value, and the role item must not be empty.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.RestrictedLists;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.RestrictedLists;

public class RestrictedListUpdateRoleRequestValidator : AbstractValidator<IUpdateRoleRestrictedListRequest>
{
    public RestrictedListUpdateRoleRequestValidator()
    {
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.TypeId).IsInEnum();
        RuleFor(x => x.RoleItem).NotEmpty();
        RuleFor(x => x.Value);
    }
}
