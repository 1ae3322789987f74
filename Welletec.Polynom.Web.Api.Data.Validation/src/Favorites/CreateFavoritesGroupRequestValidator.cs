/*
 * Validates creating a favorites group: the parent must be present, with a positive object id and
 * a type id that is a defined enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Favorites;

/// <summary>
/// Валидатор создания группы избранного
/// </summary>
public class CreateFavoritesGroupRequestValidator : AbstractValidator<CreateFavoritesGroupRequest>
{
    /// <inheritdoc/>
    public CreateFavoritesGroupRequestValidator()
    {
        RuleFor(x => x.Parent).NotEmpty();
        // The When guard keeps this rule from reading ObjectId off a null Parent.
        RuleFor(x => x.Parent.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Parent != null);
        RuleFor(x => x.Parent.TypeId).NotNull().IsInEnum().When(x => x.Parent != null);
        RuleFor(x => x.Name);
    }
}
