/*
 * Checks a request for the children of a tree node: the parent node reference must be present,
 * with a positive object id and a type id defined in its enum.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    public class ClassificationNodeChildrenRequestValidator : AbstractValidator<IClassificationNodeChildrenRequest>
    {
        public ClassificationNodeChildrenRequestValidator()
        {
            RuleFor(x => x.ParentNodeObject)
                .NotEmpty();
            // When skips this rule for a null parent, which the rule above already reports, so the
            // member access never runs on null.
            RuleFor(x => x.ParentNodeObject.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.ParentNodeObject != null);
            RuleFor(x => x.ParentNodeObject.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.ParentNodeObject != null);
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
