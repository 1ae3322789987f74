using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Models.Favorites;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Favorites;

/// <summary>
/// Валидатор запроса на добавление в избранное
/// </summary>
public class AddToRequestValidator : AbstractValidator<IAddToRequest>
{
    /// <inheritdoc />
    public AddToRequestValidator()
    {
        // Значение должно быть заполнено
        RuleFor(x => x.Item).NotEmpty().NotEqual(FavoritesItem.DefaultObject);

        // Значение должно быть заполнено
        RuleFor(x => x.Owner).NotEmpty().NotEqual(FavoritesItem.DefaultObject);
    }
}
