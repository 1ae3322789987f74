/*
 * Checks a request for one concept classification tree node by combining the node reference checks
 * with the tree option checks: the node must be set with a positive object id, and the options and
 * filter options must be defined enum members.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class ConceptClassificationTreeNodeRequestValidator: AbstractValidator<ConceptClassificationTreeNodeRequest>
    {
        #region .ctor
        public ConceptClassificationTreeNodeRequestValidator()
        {
            RuleFor(x=>x.NodeObject).NotEmpty();
            // Guarded by When so that a missing node yields one error instead of a null
            // dereference.
            RuleFor(x=>x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
            RuleFor(x=>x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);
            RuleFor(x => x.Options).NotNull().IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        }
        #endregion
    }
}
