/*
 * Requires both AppointedConcept and ConceptAppointer on a SetDisabledConceptRequest to be
 * non-empty.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Concept;
public class SetAsDisabledConceptRequestValidator : AbstractValidator<SetDisabledConceptRequest>
{
    public SetAsDisabledConceptRequestValidator()
    {
        RuleFor(x => x.AppointedConcept).NotEmpty();
        RuleFor(x => x.ConceptAppointer).NotEmpty();

        // No check is attached, so any IsDisabled value passes.
        RuleFor(x => x.IsDisabled);
    }
}
