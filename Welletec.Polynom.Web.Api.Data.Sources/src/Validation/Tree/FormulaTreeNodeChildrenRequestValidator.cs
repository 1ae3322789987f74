/*
 * Checks a request for the children of a formula tree node with FluentValidation: the node object
 * and its identity fields must be valid, both option fields must hold defined enum values, and the
 * filter and paging fields carry no checks.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;


namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    public class FormulaTreeNodeChildrenRequestValidator : AbstractValidator<IFormulaTreeNodeChildrenRequest>
    {
        public FormulaTreeNodeChildrenRequestValidator()
        {
            RuleFor(x => x.NodeObject)
                .NotEmpty();

            // An id of 7 passes, 0 fails both checks, and -3 fails only GreaterThan.
            RuleFor(x => x.NodeObject.ObjectId)
                .NotEmpty()
                .GreaterThan(0);

            RuleFor(x => x.NodeObject.TypeId)
                .NotNull()
                .IsInEnum();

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
