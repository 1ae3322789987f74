/*
 * Validates a favorites import: the Base64 XML payload must be non-null, and its content is not
 * checked.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Favorites;

public class ImportFavoritesRequestValidator : AbstractValidator<ImportFavoritesRequest>
{
    public ImportFavoritesRequestValidator()
    {
        RuleFor(x => x.XmlBase64).NotNull();
    }
}
