/*
 * Requires a favorites-group request to name a Group that is set and is not the default object,
 * and leaves its other fields unchecked.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Favorites;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Favorites;

/// <summary>
/// Валидатор запроса на избранное. 
/// </summary>
public class FavoritesGroupRequestValidator : AbstractValidator<IFavoritesGroupRequest>
{
    /// <summary>
    /// Конструктор.
    /// </summary>
    public FavoritesGroupRequestValidator()
    {
        // NotEmpty rejects null or a default value, and NotEqual also rejects a group equal to
        // IdentifiableObject.DefaultObject.
        RuleFor(x => x.Group).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
        // No validator is attached, so any filter string, including null, passes.
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FoldersOnly);
    }
}
