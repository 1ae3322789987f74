/*
 * Validates a formula-assignment request that holds three object references:
 * ConceptPropertySource, PropertyOwner and Formula. Each reference gets the same three rules: it
 * must be present, its ObjectId must be positive and its TypeId must be a defined enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource;

public class SetFormulaConceptPropertySourceRequestValidator : AbstractValidator<SetFormulaConceptPropertySourceRequest>
{
    public SetFormulaConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.ConceptPropertySource).NotEmpty();
        // When guards the nested rules, so they run only for a non-null reference; a missing
        // reference yields only its NotEmpty error, with no null dereference.
        RuleFor(x => x.ConceptPropertySource.ObjectId).NotEmpty().GreaterThan(0).When(x => x.ConceptPropertySource != null);
        RuleFor(x => x.ConceptPropertySource.TypeId).NotNull().IsInEnum().When(x => x.ConceptPropertySource != null);

        RuleFor(x => x.PropertyOwner).NotEmpty();
        RuleFor(x => x.PropertyOwner.ObjectId).NotEmpty().GreaterThan(0).When(x => x.PropertyOwner != null);
        RuleFor(x => x.PropertyOwner.TypeId).NotNull().IsInEnum().When(x => x.PropertyOwner != null);

        // For example, a Formula with ObjectId 0 or -2 fails, while ObjectId 5 passes.
        RuleFor(x => x.Formula).NotEmpty();
        RuleFor(x => x.Formula.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Formula != null);
        RuleFor(x => x.Formula.TypeId).NotNull().IsInEnum().When(x => x.Formula != null);
    }
}
