using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.RestrictedLists;

/// <summary>
/// Validator for a request to remove an owner from a restricted list
/// </summary>
public class RestrictedListRemoveOwnerRequestValidator : AbstractValidator<RemoveOwnerRestrictedListRequest>
{
    /// <summary>
    /// Primary constructor
    /// </summary>
    public RestrictedListRemoveOwnerRequestValidator()
    {
        // Same checks as adding an owner: positive ids and a defined owner type.
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Owner).NotNull();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum();
    }
}
