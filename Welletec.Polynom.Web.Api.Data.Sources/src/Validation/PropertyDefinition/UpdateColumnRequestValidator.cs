/*
 * Validates a column update request that carries two identifiers, the owner's and the column's.
 * Each must be present, with a positive object id and a defined type, and the name, values and
 * flag fields are each registered as a rule.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinition;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinition;

public class UpdateColumnRequestValidator : AbstractValidator<IUpdateColumnRequest>
{
    public UpdateColumnRequestValidator()
    {
        RuleFor(x => x.Identifier)
            .NotEmpty();

        RuleFor(x => x.Identifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.Identifier.TypeId)
            .IsInEnum();

        // ColumnIdentifier gets the same three checks as Identifier, so a failure in either one
        // reports its own errors.
        RuleFor(x => x.ColumnIdentifier)
            .NotEmpty();

        RuleFor(x => x.ColumnIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.ColumnIdentifier.TypeId)
            .IsInEnum();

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
