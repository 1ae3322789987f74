/*
 * Requires a request to name an owner and to supply an identifier collection.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyOwner;

public class RemoveManyOwnConceptsRequestValidator : AbstractValidator<IRemoveManyOwnConceptsRequest>
{
    public RemoveManyOwnConceptsRequestValidator()
    {
        RuleFor(x => x.Owner).NotEmpty();
        // Only null fails; an empty collection passes.
        RuleFor(x => x.Identifiers).NotNull();
    }
}
