/*
 * Checks a request for a catalog's access-right settings: the catalog identifier must be present
 * with a positive object id and a defined enum type id, and a right must be supplied. All rules
 * run, so one request can report several errors.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Security
{
    /// <summary>
    /// Валидатор запроса на получение прав на доступ указанного объекта структуры.
    /// </summary>
    public class CatalogRightSettingsRequestValidator : AbstractValidator<ICatalogRightSettingsRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="CatalogRightSettingsRequestValidator"/>.
        /// </summary>
        public CatalogRightSettingsRequestValidator()
        {
            RuleFor(x => x.CatalogIdentifier)
                .NotEmpty();

            // When covers both checks before it, so a missing identifier reports only the single
            // error from the rule above.
            RuleFor(x => x.CatalogIdentifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.CatalogIdentifier != null);

            RuleFor(x => x.CatalogIdentifier.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.CatalogIdentifier != null);

            RuleFor(x => x.Right)
                .NotNull();
        }
    }
}
