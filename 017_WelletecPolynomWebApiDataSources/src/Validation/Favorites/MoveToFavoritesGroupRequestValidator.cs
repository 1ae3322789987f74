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
        // enum member. Each rule runs separately, so an empty Item still has its ObjectId and
        // TypeId read.
        RuleFor(x => x.Item).NotEmpty();
        RuleFor(x => x.Item.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Item.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.Owner).NotEmpty();
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Owner.TypeId).NotNull().IsInEnum();
    }
}
