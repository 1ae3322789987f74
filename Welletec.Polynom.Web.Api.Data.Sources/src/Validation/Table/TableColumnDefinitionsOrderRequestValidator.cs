using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Table;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Table
{
    /// <summary>
    /// Валидатор запроса на измение порядка колонок объекта структуры.
    /// </summary>
    public class TableColumnDefinitionsOrderRequestValidator : AbstractValidator<IUpdatePositionOfColumnsRequest>
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="TableColumnDefinitionsOrderRequestValidator"/>.
        /// </summary>
        public TableColumnDefinitionsOrderRequestValidator()
        {
            // The rules below run on every request, the structure item fields only when it is
            // set; FluentValidation keeps checking the remaining rules after this one fails.
            RuleFor(x => x.StructureItem)
                .NotEmpty();

            // Zero and negative identifiers are rejected here.
            RuleFor(x => x.StructureItem.ObjectId)
                .GreaterThan(0)
                .When(x => x.StructureItem != null);

            // IsInEnum rejects numeric values that match no defined member, e.g. a cast integer
            // outside the enum.
            RuleFor(x => x.StructureItem.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.StructureItem != null);

            // Only null is rejected, so an empty column list passes.
            RuleFor(x => x.TableColumnDefinitions)
                .NotNull();
        }
    }
}
