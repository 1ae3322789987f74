/*
 * Validates a request to create a group under a parent object. The parent identifier must be
 * present, with a positive ObjectId and a defined TypeId.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinitionGroup;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinitionGroup
{
    public class CreatePropertyDefinitionGroupRequestValidator : AbstractValidator<ICreatePropertyDefinitionGroupRequest>
    {
        public CreatePropertyDefinitionGroupRequestValidator()
        {
            RuleFor(x => x.Parent).NotEmpty();
            RuleFor(x => x.Parent.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Parent.TypeId).IsInEnum();
            // No validator is chained, so any GroupName passes, including null.
            RuleFor(x => x.GroupName);
        }
    }
}
