/*
 * Checks a request for the children of a viewpoint tree node: the node object must be present,
 * with a positive id and a defined type, and the filter and paging values are not checked.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

///<summary>Валидатор запроса дочерних объектов узла дерева тематик</summary>
public class ViewpointTreeNodeRequestValidator : AbstractValidator<IViewpointTreeNodeRequest>
{
    /// <inheritdoc cref="ViewpointTreeNodeRequestValidator"/>
    public ViewpointTreeNodeRequestValidator()
    {
        this.RuleFor(x => x.NodeObject).NotEmpty();
        // The When guard skips the nested id and type checks when NodeObject is null, so such a
        // request reports only the NotEmpty failure from the rule above.
        this.RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
        this.RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);
        this.RuleFor(x => x.FilterString);
        this.RuleFor(x => x.PageNumber);
        this.RuleFor(x => x.PageSize);
    }
}
