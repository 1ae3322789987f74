/*
 * Validates a request to add an item to an object that is named by an identifier. The identifier
 * must be present, with a positive ObjectId and a defined TypeId.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinition;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinition
{
    public class AddItemRequestValidator : AbstractValidator<IAddItemRequest>
    {
        public AddItemRequestValidator()
        {
            RuleFor(x => x.Identifier).NotEmpty();
            RuleFor(x => x.Identifier.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Identifier != null);
            RuleFor(x => x.Identifier.TypeId).IsInEnum().When(x => x.Identifier != null);
            // These rules chain no validator, so Description and the four typed values accept any
            // value, including null.
            RuleFor(x => x.Description);
            RuleFor(x => x.BoolValue);
            RuleFor(x => x.DoubleValue);
            RuleFor(x => x.IntegerValue);
            RuleFor(x => x.StringValue);
        }
    }
}
