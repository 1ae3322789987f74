/*
 * Rejects delete-links requests that lack a link definition end, an element, or an ElementToLinks
 * collection.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.LinkInstance;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.LinkInstance;

public class DeleteLinksRequestValidator : AbstractValidator<IDeleteLinksRequest>
{
    public DeleteLinksRequestValidator()
    {
        RuleFor(x => x.LinkDefinitionEnd).NotEmpty();
        RuleFor(x => x.Element).NotEmpty();
        RuleFor(x => x.ElementToLinks).NotNull();
        // RuleForEach ignores a null collection, so the NotNull rule above is what rejects a
        // missing one; here each item must be non-empty.
        RuleForEach(x => x.ElementToLinks).NotEmpty();
    }
}
