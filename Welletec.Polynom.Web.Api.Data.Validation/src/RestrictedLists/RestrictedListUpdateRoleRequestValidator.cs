using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.RestrictedLists;

/// <summary>
/// Validator for a request to update a restricted list role
/// </summary>
public class RestrictedListUpdateRoleRequestValidator : AbstractValidator<UpdateRoleRestrictedListRequest>
{
    /// <summary>
    /// Primary constructor
    /// </summary>
    public RestrictedListUpdateRoleRequestValidator()
    {
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        // An undefined enum value fails here. A null value passes, because there is no NotNull
        // rule.
        RuleFor(x => x.TypeId).IsInEnum();
        // NotEmpty rejects null, empty or default role items.
        RuleFor(x => x.RoleItem).NotEmpty();
        RuleFor(x => x.Value);
    }
}
