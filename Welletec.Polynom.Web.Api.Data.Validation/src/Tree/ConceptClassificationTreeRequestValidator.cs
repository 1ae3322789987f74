/*
 * Checks a paged concept classification tree request; the tree options and filter options are
 * rejected unless they are defined enum values, for example an integer cast to the enum that
 * matches no member.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class ConceptClassificationTreeRequestValidator: AbstractValidator<ConceptClassificationTreeRequest>
    {
        #region .ctor
        public ConceptClassificationTreeRequestValidator()
        {
            RuleFor(x => x.Options).NotNull().IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
        #endregion
    }
}
