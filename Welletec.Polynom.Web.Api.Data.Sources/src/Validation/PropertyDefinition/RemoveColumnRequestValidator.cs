/*
 * Validates a request to remove a column, using the same identifier and column identifier checks
 * as the add column request but with no When conditions.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinition;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinition
{
    public class RemoveColumnRequestValidator : AbstractValidator<IRemoveColumnRequest>
    {
        public RemoveColumnRequestValidator()
        {
            RuleFor(x => x.Identifier).NotEmpty();
            RuleFor(x => x.Identifier.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Identifier.TypeId).IsInEnum();
            RuleFor(x => x.ColumnIdentifier).NotEmpty();
            RuleFor(x => x.ColumnIdentifier.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.ColumnIdentifier.TypeId).IsInEnum();
        }
    }
}
