/*
 * Validates a request to update a column of an attribute table. The row identifier and the column
 * identifier are checked the same way: each must be present, its object id must be above zero, and
 * its type id must be a declared enum member.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinition
{
    /// <summary>
    /// Валидация запроса на обновление колонки в атрибутивной таблице
    /// </summary>
    public class UpdateColumnRequestValidator : AbstractValidator<UpdateColumnRequest>
    {
        /// <summary>
        /// Валидация запроса на обновление колонки в атрибутивной таблице
        /// </summary>
        public UpdateColumnRequestValidator()
        {
            // NotEmpty here rejects a missing identifier.
            RuleFor(x => x.Identifier).NotEmpty();
            RuleFor(x => x.Identifier.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Identifier.TypeId).IsInEnum();

            RuleFor(x => x.ColumnIdentifier).NotEmpty();
            // These are the same rules as for the row identifier above, so an object id of 0 or -1
            // fails GreaterThan.
            RuleFor(x => x.ColumnIdentifier.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.ColumnIdentifier.TypeId).IsInEnum();
            RuleFor(x => x.NameInTable);
            RuleFor(x => x.Values);
            RuleFor(x => x.IsDefaultIfEmpty);
            RuleFor(x => x.IsDynamic);
            RuleFor(x => x.IsHidden);
            RuleFor(x => x.IsIndexable);
            RuleFor(x => x.IsMandatory);
            RuleFor(x => x.IsReadOnly);
            RuleFor(x => x.IsUnique);
            RuleFor(x => x.IsUniqueInTable);
        }
    }
}
