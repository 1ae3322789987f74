using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.RestrictedLists;

/// <summary>
/// Validator for a request to add an owner to a restricted list
/// </summary>
public class RestrictedListAddOwnerRequestValidator : AbstractValidator<AddOwnerRestrictedListRequest>
{
    /// <summary>
    /// Primary constructor
    /// </summary>
    public RestrictedListAddOwnerRequestValidator()
    {
        // Ids must be positive. Zero fails both NotEmpty and GreaterThan, so it reports two errors
        // under the default cascade.
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        // Only the owner reference has to exist. Its own fields are checked by the next two rules.
        RuleFor(x => x.Owner).NotNull();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
        // IsInEnum rejects numeric values that have no named member in the enum.
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum();
    }
}
