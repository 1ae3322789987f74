/*
 * Checks a display-name change: the ConceptPropertySource reference must be present, with a
 * positive ObjectId and a defined TypeId enum value, and NewDisplayName must not be null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource;

public class SetDisplayNameConceptPropertySourceRequestValidator : AbstractValidator<SetDisplayNameConceptPropertySourceRequest>
{
    public SetDisplayNameConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.ConceptPropertySource).NotEmpty();
        RuleFor(x => x.ConceptPropertySource.ObjectId).NotEmpty().GreaterThan(0).When(x => x.ConceptPropertySource != null);
        RuleFor(x => x.ConceptPropertySource.TypeId).NotNull().IsInEnum().When(x => x.ConceptPropertySource != null);
        // Only null is rejected here; an empty value passes, unlike the NotEmpty checks above.
        RuleFor(x => x.NewDisplayName).NotNull();
    }
}
