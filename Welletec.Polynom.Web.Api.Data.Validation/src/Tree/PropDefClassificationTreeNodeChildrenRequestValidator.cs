/*
 * Validates a request for the children of a node in the property-definition classification tree.
 * The node must be given, with a positive object id and a defined type id, and both the tree
 * options and the filter options must be defined enum values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class PropDefClassificationTreeNodeChildrenRequestValidator : AbstractValidator<PropDefClassificationTreeNodeChildrenRequest>
    {
        public PropDefClassificationTreeNodeChildrenRequestValidator()
        {
            RuleFor(x => x.NodeObject).NotEmpty();
            // NotEmpty already rejects an id of 0, and GreaterThan(0) also rejects negative ids,
            // so -1 fails here.
            RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum();

            RuleFor(x => x.Options).NotNull().IsInEnum();

            RuleFor(x => x.FilterString);

            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
