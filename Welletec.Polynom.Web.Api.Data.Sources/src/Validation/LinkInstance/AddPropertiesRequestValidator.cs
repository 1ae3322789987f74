/*
 * Rejects add-properties requests that lack a link instance or a PropertyDefinitions collection.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.LinkInstance;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.LinkInstance;

public class AddPropertiesRequestValidator : AbstractValidator<IAddPropertiesRequest>
{
    public AddPropertiesRequestValidator()
    {
        RuleFor(x => x.LinkInstance).NotEmpty();
        // Only presence is checked, so an empty collection still passes and its items are not
        // checked.
        RuleFor(x => x.PropertyDefinitions).NotNull();
    }
}
