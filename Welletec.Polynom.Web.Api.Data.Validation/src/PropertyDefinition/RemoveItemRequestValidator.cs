using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinition
{
    /// <summary>
    /// Валидация запроса на удаление свойства в колонке атрибутивной таблице
    /// </summary>
    public class RemoveItemRequestValidator : AbstractValidator<RemoveItemRequest>
    {
        /// <summary>
        /// Валидация запроса на удаление свойства в колонке атрибутивной таблице
        /// </summary>
        public RemoveItemRequestValidator()
        {
            // The identifier must be present before its parts are checked; the two rules below
            // read its fields.
            RuleFor(x => x.Identifier).NotEmpty();
            // NotEmpty already rejects 0, and GreaterThan(0) also rejects negative ids, so only
            // positive values pass.
            RuleFor(x => x.Identifier.ObjectId).NotEmpty().GreaterThan(0);
            // IsInEnum rejects any number outside the declared members of the type enum, even
            // though the cast itself would succeed.
            RuleFor(x => x.Identifier.TypeId).IsInEnum();
            // The value fields have no condition, so any value, including null, passes.
            RuleFor(x => x.StringValue);
            RuleFor(x => x.IntegerValue);
            RuleFor(x => x.DoubleValue);
            RuleFor(x => x.BoolValue);
        }
    }
}
