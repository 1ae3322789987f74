/*
 * Checks a request for the children of a security tree node: the parent node object must be
 * present with a positive id and a defined type, and the filter options must be a defined enum
 * value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

///<summary>Валидатор запроса списка объектов структуры дерева</summary>
public class SecurityTreeNodeChildrenRequestValidator : AbstractValidator<ISecurityTreeNodeChildrenRequest>
{
    ///<inheritdoc cref="SecurityTreeNodeChildrenRequestValidator"/>
    public SecurityTreeNodeChildrenRequestValidator()
    {
        this.RuleFor(x => x.ParentNodeObject).NotEmpty();
        this.RuleFor(x => x.ParentNodeObject.ObjectId).NotEmpty().GreaterThan(0);
        this.RuleFor(x => x.ParentNodeObject.TypeId).NotNull().IsInEnum();
        this.RuleFor(x => x.FilterString);
        this.RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        // The filter string and paging rules carry no validators and accept any value.
        this.RuleFor(x => x.PageNumber);
        this.RuleFor(x => x.PageSize);
    }
}
