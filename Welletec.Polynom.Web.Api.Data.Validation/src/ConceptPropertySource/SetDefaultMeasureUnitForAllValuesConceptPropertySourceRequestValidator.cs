/*
 * Validates a request to set the default measure unit for all values: the ConceptPropertySource
 * reference must be present, with a positive ObjectId and a non-null TypeId that is a defined enum
 * value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource;

public class SetDefaultMeasureUnitForAllValuesConceptPropertySourceRequestValidator : AbstractValidator<SetDefaultMeasureUnitForAllValuesConceptPropertySourceRequest>
{
    public SetDefaultMeasureUnitForAllValuesConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.ConceptPropertySource).NotEmpty();
        // When skips the nested rule if the reference is null, so a missing reference gives one
        // error and no null dereference.
        RuleFor(x => x.ConceptPropertySource.ObjectId).NotEmpty().GreaterThan(0).When(x => x.ConceptPropertySource != null);
        RuleFor(x => x.ConceptPropertySource.TypeId).NotNull().IsInEnum().When(x => x.ConceptPropertySource != null);
    }
}
