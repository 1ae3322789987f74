/*
 * Validates formula tree requests: Options and FilterOptions must be defined enum values, while
 * FilterString, PageNumber and PageSize pass with any value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class FormulaTreeRequestValidator : AbstractValidator<FormulaTreeRequest>
{
    /// <inheritdoc />
    public FormulaTreeRequestValidator()
    {
        RuleFor(x => x.Options).NotNull().IsInEnum();

        RuleFor(x => x.FilterString);

        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
