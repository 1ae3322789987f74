/*
 * Checks a set-mandatory concept request: AppointedConcept must be non-empty, while IsMandatory
 * has no checks, so either value passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Concept;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Concept;

public class SetAsMandatoryConceptRequestValidator : AbstractValidator<ISetMandatoryConceptRequest>
{
    public SetAsMandatoryConceptRequestValidator()
    {
        RuleFor(x => x.AppointedConcept)
            .NotEmpty();

        RuleFor(x => x.IsMandatory);
    }
}
