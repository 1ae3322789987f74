/*
 * Requires a property removal request to name an owner and to supply identifiers.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyOwner;

public class RemoveManyOwnPropertiesRequestValidator : AbstractValidator<IRemoveManyOwnPropertiesRequest>
{
    public RemoveManyOwnPropertiesRequestValidator()
    {
        RuleFor(x => x.Owner).NotEmpty();
        // An empty identifier collection passes; only a null one fails.
        RuleFor(x => x.Identifiers).NotNull();
    }
}
