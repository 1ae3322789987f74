/*
 * Checks a request for a table: the structure item must be present with a positive object id and a
 * defined enum type id, and filters and sorting must not be null.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Table;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Table
{
    /// <summary>
    /// Валидатор запроса на получение таблицы.
    /// </summary>
    public class TableRequestValidator : AbstractValidator<IGetTableRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="TableRequestValidator"/>.
        /// </summary>
        public TableRequestValidator()
        {
            RuleFor(x => x.StructureItem)
                .NotEmpty();

            RuleFor(x => x.StructureItem.ObjectId)
                .NotEmpty()
                .GreaterThan(0);

            RuleFor(x => x.StructureItem.TypeId)
                .NotNull()
                .IsInEnum();

            // Only null is rejected here, not an empty value, so a request with nothing to filter
            // or sort still passes.
            RuleFor(x => x.Filters)
                .NotNull();

            RuleFor(x => x.Sorting)
                .NotNull();

            RuleFor(x => x.PageNumber);

            RuleFor(x => x.PageSize);
        }
    }
}
