/*
 * Validates an unlink request. The element must be present with an ObjectId above zero and a
 * defined TypeId, and a viewpoint collection must be given.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Viewpoint;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.ViewPoint
{
    public class UnlinkViewpointsFromElementValidator : AbstractValidator<IUnlinkViewpointsFromElementRequest>
    {
        public UnlinkViewpointsFromElementValidator()
        {
            RuleFor(x => x.Element)
                .NotEmpty();
            // When skips the element checks for a null Element, so only the missing-element error
            // from the rule above is reported.
            RuleFor(x => x.Element.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.Element != null);
            RuleFor(x => x.Element.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.Element != null);

            // An empty collection passes, because only null is rejected.
            RuleFor(x => x.Viewpoints).NotNull();
        }
    }
}
