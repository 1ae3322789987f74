/*
 * Validates adding several items to favorites for one owner; the owner's nested fields are checked
 * only when the owner itself is present.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Favorites;

/// <summary>
/// Валидатор добавления элемента в избранное
/// </summary>
public class AddManyToFavoritesRequestValidator : AbstractValidator<AddManyToRequest>
{
    /// <inheritdoc/>
    public AddManyToFavoritesRequestValidator()
    {
        RuleFor(x => x.Items).NotEmpty();
        RuleFor(x => x.Owner).NotEmpty();
        // Zero fails NotEmpty and -5 fails GreaterThan(0); the When guard skips this rule for a
        // null Owner, which the rule above reports.
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Owner != null);
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum().When(x => x.Owner != null);
    }
}
