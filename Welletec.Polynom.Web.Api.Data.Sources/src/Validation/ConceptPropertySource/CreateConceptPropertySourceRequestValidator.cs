/*
 * Validates a request to create a concept property source: both Concept and PropertyDefinition
 * must be present, each with a positive object id and a type id that is a defined enum value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.ConceptPropertySource;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.ConceptPropertySource;

/// <inheritdoc />
public class CreateConceptPropertySourceRequestValidator : AbstractValidator<ICreateConceptPropertySourceRequest>
{
    /// <inheritdoc />
    public CreateConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.Concept)
            .NotEmpty();
        // The When applies to every validator in this chain, so a null Concept is reported once by
        // the rule above rather than dereferenced here; ObjectId 0 fails both NotEmpty and
        // GreaterThan.
        RuleFor(x => x.Concept.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Concept != null);
        RuleFor(x => x.Concept.TypeId)
            .NotEmpty()
            .NotNull()
            .IsInEnum()
            .When(x => x.Concept != null);
        RuleFor(x => x.PropertyDefinition)
            .NotEmpty();
        RuleFor(x => x.PropertyDefinition.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.PropertyDefinition != null);
        RuleFor(x => x.PropertyDefinition.TypeId)
            .NotEmpty()
            .NotNull()
            .IsInEnum()
            .When(x => x.PropertyDefinition != null);
    }
}
