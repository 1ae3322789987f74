/*
 * Rejects a request to set a concept's order direction when its concept reference is null or
 * empty, using FluentValidation rules registered in the constructor.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Concept;

public class ChangeOrderDirectionConceptRequestValidator : AbstractValidator<SetOrderDirectionConceptRequest>
{
    public ChangeOrderDirectionConceptRequestValidator()
    {
        // The concept reference must be present.
        RuleFor(x => x.ConceptAppointer).NotEmpty();
        RuleFor(x => x.IsReverseOrder);
    }
}
