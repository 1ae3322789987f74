/*
 * Requires AppointedConcept on a SetInheritableConceptRequest to be non-empty, so null or default
 * values fail.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Concept;
public class SetAsInheritableConceptRequestValidator : AbstractValidator<SetInheritableConceptRequest>
{
    public SetAsInheritableConceptRequestValidator()
    {
        RuleFor(x => x.AppointedConcept).NotEmpty();

        // No check is attached; any IsInheritable value is accepted.
        RuleFor(x => x.IsInheritable);
    }
}
