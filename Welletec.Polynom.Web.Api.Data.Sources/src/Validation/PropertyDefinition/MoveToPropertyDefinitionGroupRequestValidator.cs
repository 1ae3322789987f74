/*
 * Validates a request to move an object into a property definition group. The object's identifier
 * must be present and well formed, and a target group must be given.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyDefinition;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyDefinition
{
    public class MoveToPropertyDefinitionGroupRequestValidator : AbstractValidator<IGetMoveToGroupPropertyDefinitionGroupRequest>
    {
        public MoveToPropertyDefinitionGroupRequestValidator()
        {
            RuleFor(x => x.Identifier).NotEmpty();
            RuleFor(x => x.Identifier.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Identifier != null);
            RuleFor(x => x.Identifier.TypeId).IsInEnum().When(x => x.Identifier != null);
            // The group is only checked for presence, not for its contents.
            RuleFor(x => x.Group).NotEmpty();
        }
    }
}
