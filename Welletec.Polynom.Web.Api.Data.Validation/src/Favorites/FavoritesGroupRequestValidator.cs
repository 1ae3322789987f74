/*
 * Validates a favorites group request: the group must be set and not the default object, while the
 * filter and folders-only flag are unchecked.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Validation.Favorites;

public class FavoritesGroupRequestValidator : AbstractValidator<FavoritesGroupRequest>
{
    public FavoritesGroupRequestValidator()
    {
        RuleFor(x => x.Group).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FoldersOnly);
    }
}
