/*
 * Validates an unlink request: the element must be present with a positive object id and a defined
 * type id, and the viewpoint list must not be null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Viewpoint;

public class UnlinkViewpointsFromElementValidator : AbstractValidator<UnlinkViewpointsFromElementRequest>
{
    public UnlinkViewpointsFromElementValidator()
    {
        this.RuleFor(x => x.Element)
            .NotEmpty();
        // The nested checks run only when Element is set, so a null element reports one error
        // rather than several.
        this.RuleFor(x => x.Element.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Element != null);
        this.RuleFor(x => x.Element.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.Element != null);

        // Rules run in declaration order, so element errors are listed before a missing viewpoint
        // list; an empty list is allowed.
        this.RuleFor(x => x.Viewpoints)
            .NotNull();
    }
}
