/*
 * Checks a set-disabled concept request: AppointedConcept and ConceptAppointer must both be
 * non-empty, while IsDisabled has no checks, so either value passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Concept;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Concept;

public class SetAsDisabledConceptRequestValidator : AbstractValidator<ISetDisabledConceptRequest>
{
    public SetAsDisabledConceptRequestValidator()
    {
        RuleFor(x => x.AppointedConcept)
            .NotEmpty();

        RuleFor(x => x.ConceptAppointer)
            .NotEmpty();

        RuleFor(x => x.IsDisabled);
    }
}
