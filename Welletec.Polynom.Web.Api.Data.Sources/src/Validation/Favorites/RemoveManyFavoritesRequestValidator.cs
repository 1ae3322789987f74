using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Favorites;

/// <summary>
/// Валидатор запроса на удаление оъектов избранного. 
/// </summary>
public class RemoveManyFavoritesRequestValidator : AbstractValidator<IRemoveManyRequest>
{
    /// <summary>
    /// Конструктор.
    /// </summary>
    public RemoveManyFavoritesRequestValidator()
    {
        // NotEmpty rejects both null and a list with no entries, but the entries themselves are
        // not checked.
        RuleFor(x => x.Identifiers).NotEmpty();
    }
}
