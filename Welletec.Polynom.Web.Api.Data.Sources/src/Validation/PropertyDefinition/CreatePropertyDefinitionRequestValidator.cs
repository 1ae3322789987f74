/*
 * Validates a request to create a property definition. Only GroupId and TypeId are constrained.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinition;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinition
{
    public class CreatePropertyDefinitionRequestValidator : AbstractValidator<ICreatePropertyDefinitionRequest>
    {
        public CreatePropertyDefinitionRequestValidator()
        {
            // NotEmpty rejects 0, and GreaterThan also rejects negative ids.
            RuleFor(x => x.GroupId).NotEmpty().GreaterThan(0);
            // NotEmpty rejects the type's default value, but nothing else limits the range.
            RuleFor(x => x.TypeId).NotEmpty();
            RuleFor(x => x.Name);
            RuleFor(x => x.Description);
            RuleFor(x => x.Code);
            RuleFor(x => x.MeasureEntityId);
        }
    }
}
