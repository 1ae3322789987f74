/*
 * Validates favorites tree requests: Options and FilterOptions must be defined enum values, and
 * FilterString is accepted with any value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class FavoritesTreeRequestValidator : AbstractValidator<FavoritesTreeRequest>
{
    /// <inheritdoc />
    public FavoritesTreeRequestValidator()
    {
        RuleFor(x => x.Options).NotNull().IsInEnum();

        RuleFor(x => x.FilterString);

        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
    }
}
