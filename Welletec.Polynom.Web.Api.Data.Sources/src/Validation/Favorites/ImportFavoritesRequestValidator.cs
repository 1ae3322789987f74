using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Favorites;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Favorites;

/// <summary>
/// Валидатор запроса на импорт избранного. 
/// </summary>
public class ImportFavoritesRequestValidator : AbstractValidator<IImportFavoritesRequest>
{
    /// <summary>
    /// Конструктор.
    /// </summary>
    public ImportFavoritesRequestValidator()
    {
        // Only null is rejected; an empty string passes, and the content is neither decoded nor
        // parsed as XML here.
        RuleFor(x => x.XmlBase64).NotNull();
    }
}
