/*
 * Validates a remove-item request: the identifier must be present, with a positive object id and a
 * defined type id; the four value fields are each registered as a rule.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinition;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinition;

public class RemoveItemRequestValidator : AbstractValidator<IRemoveItemRequest>
{
    public RemoveItemRequestValidator()
    {
        RuleFor(x => x.Identifier)
            .NotEmpty();

        RuleFor(x => x.Identifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        // IsInEnum fails for a number outside the enum's defined members, such as an integer cast
        // to the enum that has no named value.
        RuleFor(x => x.Identifier.TypeId)
            .IsInEnum();

        RuleFor(x => x.StringValue);

        RuleFor(x => x.IntegerValue);

        RuleFor(x => x.DoubleValue);

        RuleFor(x => x.BoolValue);

    }
}
