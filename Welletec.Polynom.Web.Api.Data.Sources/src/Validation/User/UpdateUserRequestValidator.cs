/*
 * Checks a user update request: the Identifier must be present with a positive object id and a
 * type id defined in its enum, while the profile and contact properties after it are registered
 * with no validators attached.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.User;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.User
{
    public class UpdateUserRequestValidator : AbstractValidator<IUpdateUserRequest>
    {
        public UpdateUserRequestValidator()
        {
            RuleFor(x => x.Identifier)
                .NotEmpty();
            // The When condition covers both validators in this chain, so a null Identifier is
            // reported once by the rule above rather than failing here.
            RuleFor(x => x.Identifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.Identifier != null);
            RuleFor(x => x.Identifier.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.Identifier != null);
            RuleFor(x => x.AdditionalInfo);
            RuleFor(x => x.Email);
            RuleFor(x => x.FirstName);
            RuleFor(x => x.Im);
            RuleFor(x => x.IsAdministrator);
            RuleFor(x => x.LastName);
            RuleFor(x => x.Patronymic);
            RuleFor(x => x.Phone);
            RuleFor(x => x.Web);
        }
    }
}
