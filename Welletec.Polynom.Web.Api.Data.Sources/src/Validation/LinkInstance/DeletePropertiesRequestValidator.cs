/*
 * Rejects delete-properties requests that lack a link instance or a PropertyDefinitions
 * collection.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.LinkInstance;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.LinkInstance;

public class DeletePropertiesRequestValidator : AbstractValidator<IDeletePropertiesRequest>
{
    public DeletePropertiesRequestValidator()
    {
        RuleFor(x => x.LinkInstance).NotEmpty();
        // An empty collection passes, because NotNull checks only that the collection is present.
        RuleFor(x => x.PropertyDefinitions).NotNull();
    }
}
