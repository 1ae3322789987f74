using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Favorites;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Favorites;

/// <summary>
/// Валидатор создания элемента избранного. 
/// </summary>
public class CreateFavoritesGroupRequestValidator : AbstractValidator<ICreateFavoritesGroupRequest>
{
    /// <summary>
    /// Конструктор.
    /// </summary>
    public CreateFavoritesGroupRequestValidator()
    {
        // An empty Parent fails here, and the next two rules, which read Parent.ObjectId and
        // Parent.TypeId, run only when Parent is present.
        RuleFor(x => x.Parent).NotEmpty();
        RuleFor(x => x.Parent.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Parent != null);
        RuleFor(x => x.Parent.TypeId).NotNull().IsInEnum().When(x => x.Parent != null);
        // No validator is attached, so Name is accepted as given, null included.
        RuleFor(x => x.Name);
    }
}
