/*
 * Checks a classification tree request: the tree options and the filter options must each be a
 * defined member of their enum types, so an out-of-range value cast from an integer is rejected.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class ClassificationTreeRequestValidator: AbstractValidator<ClassificationTreeRequest>
    {
        #region .ctor
        public ClassificationTreeRequestValidator()
        {
            RuleFor(x => x.Options).NotNull().IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        }
        #endregion
    }
}
