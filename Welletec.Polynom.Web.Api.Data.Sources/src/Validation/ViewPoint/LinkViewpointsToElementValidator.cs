/*
 * Validates a request that links viewpoints to an element. A viewpoint collection must be
 * supplied, and the element must be present with an ObjectId above zero and a defined TypeId.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Viewpoint;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.ViewPoint
{
    public class LinkViewpointsToElementValidator : AbstractValidator<ILinkViewpointsToElementRequest>
    {
        public LinkViewpointsToElementValidator()
        {
            // This is NotNull only, so an empty viewpoint collection passes.
            RuleFor(x => x.Viewpoints).NotNull();

            RuleFor(x => x.Element)
                .NotEmpty();
            RuleFor(x => x.Element.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.Element != null);
            RuleFor(x => x.Element.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.Element != null);
        }
    }
}
