/*
 * Validates requests for a formula tree node's children, with the same rules as the favorites node
 * request: a present node with a positive ObjectId and defined TypeId, defined Options and
 * FilterOptions, and no checks on the filter text.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class FormulaTreeNodeChildrenRequestValidator : AbstractValidator<FormulaTreeNodeChildrenRequest>
{
    public FormulaTreeNodeChildrenRequestValidator()
    {
        RuleFor(x => x.NodeObject).NotEmpty();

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
