/*
 * Checks a request for one concept tree node, joining the node reference checks of the children
 * request with the option and filter checks of the tree request.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree
{
    public class ConceptClassificationTreeNodeRequestValidator : AbstractValidator<IConceptClassificationTreeNodeRequest>
    {
        public ConceptClassificationTreeNodeRequestValidator()
        {
            RuleFor(x => x.NodeObject)
                .NotEmpty();
            // ObjectId 0 fails both NotEmpty and GreaterThan, -5 fails only GreaterThan, and 7
            // passes; When skips both checks if NodeObject is null.
            RuleFor(x => x.NodeObject.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.NodeObject != null);
            RuleFor(x => x.NodeObject.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.NodeObject != null);
            RuleFor(x => x.Options)
                .NotNull()
                .IsInEnum();
            RuleFor(x => x.FilterString);
            RuleFor(x => x.FilterOptions)
                .NotNull()
                .IsInEnum();
        }
    }
}
