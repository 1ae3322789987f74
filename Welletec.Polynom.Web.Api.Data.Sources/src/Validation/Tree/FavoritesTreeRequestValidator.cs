/*
 * Accepts a favorites tree request only when Options and FilterOptions are defined enum members,
 * while FilterString is registered without any constraint.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class FavoritesTreeRequestValidator : AbstractValidator<IFavoritesTreeRequest>
{
    public FavoritesTreeRequestValidator()
    {
        RuleFor(x => x.Options).NotNull().IsInEnum();
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
    }
}
