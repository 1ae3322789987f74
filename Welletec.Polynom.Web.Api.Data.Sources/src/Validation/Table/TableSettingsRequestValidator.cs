using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Table;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Table
{
    /// <summary>
    /// Валидатор запроса на обновление данных настроек таблицы пользователя.
    /// </summary>
    public class TableSettingsRequestValidator : AbstractValidator<IUpdateColumnsForUserRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="TableSettingsRequestValidator"/>.
        /// </summary>
        public TableSettingsRequestValidator()
        {
            // This checks the same structure object identity as the column-order request.
            RuleFor(x => x.StructureItem)
                .NotEmpty();

            // Only positive identifiers pass; 0 and negatives fail.
            RuleFor(x => x.StructureItem.ObjectId)
                .GreaterThan(0);

            // The type must be present and a defined enum member.
            RuleFor(x => x.StructureItem.TypeId)
                .NotNull()
                .IsInEnum();

            // Null fails, but an empty list of column settings is accepted.
            RuleFor(x => x.TableColumnDefinitions)
                .NotNull();
        }
    }
}
