/*
 * Validates adding one item to favorites: the item and its owner must both be given, and neither
 * may equal the placeholder FavoritesItem.DefaultObject.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Favorites;

/// <summary>
/// Валидатор добавления элемента в избранное
/// </summary>
public class AddToRequestValidator : AbstractValidator<AddToRequest>
{
    /// <inheritdoc/>
    public AddToRequestValidator()
    {
        RuleFor(x => x.Item).NotEmpty().NotEqual(FavoritesItem.DefaultObject);
        RuleFor(x => x.Owner).NotEmpty().NotEqual(FavoritesItem.DefaultObject);
    }
}
