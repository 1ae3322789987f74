/*
 * Validates a request to add a column, which names a target object and a column object by
 * identifier. Each identifier must be present, have a positive ObjectId and a TypeId that is a
 * defined enum member.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinition;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinition
{
    public class AddColumnRequestValidator : AbstractValidator<IAddColumnRequest>
    {
        public AddColumnRequestValidator()
        {
            RuleFor(x => x.Identifier).NotEmpty();
            RuleFor(x => x.Identifier.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Identifier != null);
            RuleFor(x => x.Identifier.TypeId).IsInEnum().When(x => x.Identifier != null);
            RuleFor(x => x.ColumnIdentifier).NotEmpty();
            RuleFor(x => x.ColumnIdentifier.ObjectId).NotEmpty().GreaterThan(0).When(x => x.ColumnIdentifier != null);
            RuleFor(x => x.ColumnIdentifier.TypeId).IsInEnum().When(x => x.ColumnIdentifier != null);
        }
    }
}
