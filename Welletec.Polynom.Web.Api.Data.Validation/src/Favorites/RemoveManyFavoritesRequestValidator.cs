/*
 * Validates removal of favorites: the identifier list must be non-null and non-empty, and its
 * entries are not checked individually.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Favorites;

public class RemoveManyFavoritesRequestValidator : AbstractValidator<RemoveManyRequest>
{
    public RemoveManyFavoritesRequestValidator()
    {
        RuleFor(x => x.Identifiers).NotEmpty();
    }
}
