/*
 * Validates a request that pairs a target identifier with a role identifier. Each must be present,
 * with an ObjectId above zero and a TypeId defined in its enum.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.User;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.User
{
    public class AddRoleRequestValidator : AbstractValidator<IAddRoleRequest>
    {
        public AddRoleRequestValidator()
        {
            RuleFor(x => x.Identifier)
                .NotEmpty();
            // These nested rules carry no When condition, so they run whether or not Identifier
            // passed the rule above. ObjectId 0 and any negative value are rejected.
            RuleFor(x => x.Identifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            RuleFor(x => x.Identifier.TypeId)
                .NotNull()
                .IsInEnum();

            RuleFor(x => x.RoleIdentifier)
                .NotEmpty();
            RuleFor(x => x.RoleIdentifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0);
            RuleFor(x => x.RoleIdentifier.TypeId)
                .NotNull()
                .IsInEnum();
        }
    }
}
