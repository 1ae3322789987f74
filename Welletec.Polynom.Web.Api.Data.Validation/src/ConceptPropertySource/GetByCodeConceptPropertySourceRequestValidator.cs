/*
 * Rejects a get-by-code request unless both Concept and Code are non-empty; FluentValidation's
 * NotEmpty fails on null, default or empty values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource;

public class GetByCodeConceptPropertySourceRequestValidator : AbstractValidator<GetByCodeConceptPropertySourceRequest>
{
    public GetByCodeConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.Concept).NotEmpty();
        RuleFor(x => x.Code).NotEmpty();
    }
}
