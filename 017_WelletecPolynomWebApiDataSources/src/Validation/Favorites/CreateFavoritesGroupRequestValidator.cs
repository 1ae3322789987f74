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
        // An empty Parent fails here, yet the next two rules still read Parent.ObjectId and
        // Parent.TypeId, since each rule runs on its own.
        RuleFor(x => x.Parent).NotEmpty();
        RuleFor(x => x.Parent.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Parent.TypeId).NotNull().IsInEnum();
        // No validator is attached, so Name is accepted as given, null included.
        RuleFor(x => x.Name);
    }
}
