using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Favorites;

/// <summary>
/// Валидатор запроса на перемещение в группу избранного. 
/// </summary>
public class MoveToFavoritesGroupRequestValidator : AbstractValidator<IMoveToRequest>
{
    /// <summary>
    /// Конструктор.
    /// </summary>
    public MoveToFavoritesGroupRequestValidator()
    {
        // Item and Owner are checked the same way: present, ObjectId above zero, TypeId a defined
        // enum member. The ObjectId and TypeId rules run only when Item or Owner is
        // present.
        RuleFor(x => x.Item).NotEmpty();
        RuleFor(x => x.Item.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Item != null);
        RuleFor(x => x.Item.TypeId).NotNull().IsInEnum().When(x => x.Item != null);
        RuleFor(x => x.Owner).NotEmpty();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Owner != null);
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum().When(x => x.Owner != null);
    }
}
