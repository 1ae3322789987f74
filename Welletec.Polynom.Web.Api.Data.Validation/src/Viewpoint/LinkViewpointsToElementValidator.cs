/*
 * Validates linking viewpoints to an element: the viewpoint list must exist, and the element must
 * be present with a positive object id and a defined type id.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Viewpoint;

public class LinkViewpointsToElementValidator : AbstractValidator<LinkViewpointsToElementRequest>
{
    public LinkViewpointsToElementValidator()
    {
        // NotNull rather than NotEmpty, so an empty viewpoint list still passes.
        this.RuleFor(x => x.Viewpoints)
            .NotNull();

        this.RuleFor(x => x.Element)
            .NotEmpty();
        // Guarded by When, so a null Element yields just the NotEmpty error and the nested id
        // checks are not run.
        this.RuleFor(x => x.Element.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Element != null);
        this.RuleFor(x => x.Element.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.Element != null);
    }
}
