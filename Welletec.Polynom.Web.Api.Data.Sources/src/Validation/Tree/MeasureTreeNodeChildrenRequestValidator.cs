/*
 * Checks a request for a measure tree node's children: the node object must be present, with a
 * positive object id and a defined type id.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class MeasureTreeNodeChildrenRequestValidator : AbstractValidator<IMeasureTreeNodeChildrenRequest>
{
    public MeasureTreeNodeChildrenRequestValidator()
    {
        RuleFor(x => x.NodeObject).NotEmpty();
        RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum();

        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

        // The paging fields have no validator attached, so any page number or size passes.
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
