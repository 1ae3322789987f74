/*
 * Validates a set-is-unique request only through its ConceptPropertySource reference: it must be
 * present, with a positive ObjectId and a defined TypeId enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource;

public class SetIsUniqueConceptPropertySourceRequestValidator : AbstractValidator<SetIsUniqueConceptPropertySourceRequest>
{
    public SetIsUniqueConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.ConceptPropertySource).NotEmpty();
        // For example, ObjectId 0 or any negative value fails, while 1 and above pass.
        RuleFor(x => x.ConceptPropertySource.ObjectId).NotEmpty().GreaterThan(0).When(x => x.ConceptPropertySource != null);
        RuleFor(x => x.ConceptPropertySource.TypeId).NotNull().IsInEnum().When(x => x.ConceptPropertySource != null);
    }
}
