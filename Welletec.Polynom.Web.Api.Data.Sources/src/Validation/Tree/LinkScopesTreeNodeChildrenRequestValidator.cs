/*
 * Checks a request for the children of a link scopes tree node with the same rules as the formula
 * tree children request: a present node object with a positive id and defined type, defined option
 * enums, and no checks on filter or paging.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;


namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    public class LinkScopesTreeNodeChildrenRequestValidator : AbstractValidator<ILinkScopesTreeNodeChildrenRequest>
    {
        public LinkScopesTreeNodeChildrenRequestValidator()
        {
            RuleFor(x => x.NodeObject)
                .NotEmpty();

            RuleFor(x => x.NodeObject.ObjectId)
                .NotEmpty()
                .GreaterThan(0);

            RuleFor(x => x.NodeObject.TypeId)
                .NotNull()
                .IsInEnum();

            // IsInEnum rejects a value cast from an integer that names no member of the enum.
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
