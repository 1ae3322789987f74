/*
 * Requires a present node object with a positive id and a defined type, plus defined Options and
 * FilterOptions values, before a favorites child-node request is accepted.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class FavoritesTreeNodeChildrenRequestValidator : AbstractValidator<IFavoritesTreeNodeChildrenRequest>
{
    public FavoritesTreeNodeChildrenRequestValidator()
    {
        RuleFor(x => x.NodeObject).NotEmpty();
        RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.Options).NotNull().IsInEnum();
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        // PageNumber and PageSize carry no validator, so zero or negative values pass.
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
