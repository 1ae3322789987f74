/*
 * Rejects add-concepts requests whose link instance is empty or whose Concepts collection is
 * missing.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.LinkInstance;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.LinkInstance;

public class AddConceptsRequestValidator : AbstractValidator<IAddConceptsRequest>
{
    public AddConceptsRequestValidator()
    {
        RuleFor(x => x.LinkInstance).NotEmpty();
        RuleFor(x => x.Concepts).NotNull();
        // Each item must be non-empty, but an empty list passes because RuleForEach has no items
        // to check.
        RuleForEach(x => x.Concepts).NotEmpty();
    }
}
