/*
 * Checks a set-order-direction concept request: ConceptAppointer must be non-empty, while the
 * IsReverseOrder rule has no checks, so both values pass.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Concept;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Concept;

public class ChangeOrderDirectionConceptRequestValidator : AbstractValidator<ISetOrderDirectionConceptRequest>
{
    public ChangeOrderDirectionConceptRequestValidator()
    {
        RuleFor(x => x.ConceptAppointer)
            .NotEmpty();

        RuleFor(x => x.IsReverseOrder);
    }
}
