/*
 * Validates requests for a favorites tree node's children. The node must be present, with a
 * positive ObjectId and a defined TypeId, and Options and FilterOptions must be defined enum
 * values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class FavoritesTreeNodeChildrenRequestValidator : AbstractValidator<FavoritesTreeNodeChildrenRequest>
{
    public FavoritesTreeNodeChildrenRequestValidator()
    {
        RuleFor(x => x.NodeObject).NotEmpty();
        
        // NotEmpty rejects 0 and GreaterThan(0) rejects negatives, so 0 fails both checks and -5
        // fails only the second.
        RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0);
        
        RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum();
        
        RuleFor(x => x.Options).NotNull().IsInEnum();

        RuleFor(x => x.FilterString);

        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

        // PageNumber and PageSize carry no checks, so zero or negative values pass validation.
        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
