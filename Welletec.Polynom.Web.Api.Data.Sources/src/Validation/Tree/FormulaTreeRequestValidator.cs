/*
 * Checks a formula tree request with FluentValidation: Options and FilterOptions must be set to
 * defined enum values, while FilterString, PageNumber and PageSize are declared without
 * validators, so any value passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;


namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    public class FormulaTreeRequestValidator : AbstractValidator<IFormulaTreeRequest>
    {
        public FormulaTreeRequestValidator()
        {
            RuleFor(x => x.Options)
                .NotNull()
                .IsInEnum();

            RuleFor(x => x.FilterString);

            RuleFor(x => x.FilterOptions)
                .NotNull()
                .IsInEnum();

            RuleFor(x => x.PageNumber);

            RuleFor(x => x.PageSize);
        }
    }
}
