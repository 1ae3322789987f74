/*
 * Requires AppointedConcept on a SetMandatoryConceptRequest to be non-empty; null or default
 * values fail.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Concept;
public class SetAsMandatoryConceptRequestValidator : AbstractValidator<SetMandatoryConceptRequest>
{
    public SetAsMandatoryConceptRequestValidator()
    {
        RuleFor(x => x.AppointedConcept).NotEmpty();

        // Carries no validator, so every IsMandatory value passes.
        RuleFor(x => x.IsMandatory);
    }
}
