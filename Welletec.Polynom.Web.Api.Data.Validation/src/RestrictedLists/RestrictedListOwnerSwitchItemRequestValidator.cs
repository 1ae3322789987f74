using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.RestrictedLists;

/// <summary>
/// Validator for a request to switch the owner item of a restricted list
/// </summary>
public class RestrictedListOwnerSwitchItemRequestValidator : AbstractValidator<SetItemRestrictedListRequest>
{
    /// <summary>
    /// Primary constructor
    /// </summary>
    public RestrictedListOwnerSwitchItemRequestValidator()
    {
        // The list id must be positive. Zero fails both rules.
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        // The owner whose item is switched must be present.
        RuleFor(x => x.Owner).NotNull();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Owner != null);
        // The owner type must be a defined enum member.
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum().When(x => x.Owner != null);
        // This rule has no validators, so any value is accepted.
        RuleFor(x => x.Value);
    }
}
