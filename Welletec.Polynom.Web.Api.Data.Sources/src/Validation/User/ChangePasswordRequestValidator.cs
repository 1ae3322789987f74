/*
 * Checks a password change request by its target Identifier, which must be present, with a
 * positive object id and a type id defined in its enum.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.User;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.User
{
    public class ChangePasswordRequestValidator : AbstractValidator<IChangePasswordRequest>
    {
        public ChangePasswordRequestValidator()
        {
            RuleFor(x => x.Identifier)
                .NotEmpty();
            RuleFor(x => x.Identifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.Identifier != null);
            // Guarded like ObjectId, so a null Identifier gives only the NotEmpty failure above
            // instead of evaluating TypeId.
            RuleFor(x => x.Identifier.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.Identifier != null);
            RuleFor(x => x.Password);
        }
    }
}
