using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Favorites;

/// <summary>
/// Валидатор запроса на массовое добавление в избранное
/// </summary>
public class AddManyToFavoritesRequestValidator : AbstractValidator<IAddManyToRequest>
{
    /// <inheritdoc />
    public AddManyToFavoritesRequestValidator()
    {
        // Значение не пустое
        RuleFor(x => x.Items).NotEmpty();

        // Значение не пустое
        RuleFor(x => x.Owner).NotEmpty();

        // Значение больше нуля
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Owner != null);

        // IsInEnum rejects numbers with no named enum member. The When guard skips this check for
        // a null owner, so reading TypeId never dereferences null.
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum().When(x => x.Owner != null);
    }
}
