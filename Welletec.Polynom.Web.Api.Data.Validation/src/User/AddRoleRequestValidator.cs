/*
 * Checks an add-role request: the target identifier and the role identifier must be set, each with
 * an object id greater than zero and a type id inside its enum.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User;

public class AddRoleRequestValidator : AbstractValidator<AddRoleRequest>
{
    public AddRoleRequestValidator()
    {
        this.RuleFor(x => x.Identifier)
            .NotEmpty();
        this.RuleFor(x => x.Identifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);
        // IsInEnum accepts only values the enum defines, so an integer cast to the enum with no
        // matching member fails.
        this.RuleFor(x => x.Identifier.TypeId)
            .NotNull()
            .IsInEnum();

        this.RuleFor(x => x.RoleIdentifier)
            .NotEmpty();
        this.RuleFor(x => x.RoleIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);
        this.RuleFor(x => x.RoleIdentifier.TypeId)
            .NotNull()
            .IsInEnum();
    }
}
