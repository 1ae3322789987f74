/*
 * Checks a tree request: Options and FilterOptions must each hold a value defined by its enum
 * type, so a value cast from an arbitrary integer fails.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    public class ClassificationTreeRequestValidator : AbstractValidator<IClassificationTreeRequest>
    {
        public ClassificationTreeRequestValidator()
        {
            RuleFor(x => x.Options)
                .NotNull()
                .IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions)
                .NotNull()
                .IsInEnum();
        }
    }
}
