/*
 * Registers the login and password of a user creation request as rule targets for
 * FluentValidation.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User
{
    public class CreateUserRequestValidator: AbstractValidator<CreateUserRequest>
    {
        #region .ctor
        public CreateUserRequestValidator()
        {
            RuleFor(x => x.Login);
            RuleFor(x => x.Password);
        }
        #endregion
    }
}
