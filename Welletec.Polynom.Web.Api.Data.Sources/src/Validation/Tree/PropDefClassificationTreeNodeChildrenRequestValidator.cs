/*
 * Checks a request for a property definition classification tree node's children: the node object
 * must be present, with a positive object id and a defined type id, and both option fields must
 * hold defined enum values.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class PropDefClassificationTreeNodeChildrenRequestValidator : AbstractValidator<IPropDefClassificationTreeNodeChildrenRequest>
{
    public PropDefClassificationTreeNodeChildrenRequestValidator()
    {
        RuleFor(x => x.NodeObject).NotEmpty();
        RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.Options).NotNull().IsInEnum();

        // The filter string, like the page fields below, has no validator and accepts any value.
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
