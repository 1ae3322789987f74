/*
 * Sets up validation for a user creation request, registering its Login and Password properties
 * with this validator.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.User;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.User
{
    public class CreateUserRequestValidator : AbstractValidator<ICreateUserRequest>
    {
        public CreateUserRequestValidator()
        {
            RuleFor(x => x.Login);
            RuleFor(x => x.Password);
        }
    }
}
