/*
 * Validates sign-in requests: the storage id, login and password must be non-empty, and ClientType
 * must be a defined enum value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Login;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Login
{
    public class SignInRequestValidator : AbstractValidator<ISignInRequest>
    {
        public SignInRequestValidator()
        {
            RuleFor(x => x.StorageId).NotEmpty();
            RuleFor(x => x.Login).NotEmpty();
            RuleFor(x => x.Password).NotEmpty();
            RuleFor(x => x.ModuleName);
            // IsInEnum fails when the value matches no named member, such as an out-of-range
            // integer cast to the enum.
            RuleFor(x => x.ClientType).IsInEnum();
        }
    }
}
