/*
 * Validates sign-out requests by requiring ClientTypes to be present and to pass
 * FluentValidation's IsInEnum check.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Login;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Login
{
    public class SignOutRequestValidator : AbstractValidator<ISignOutRequest>
    {
        public SignOutRequestValidator()
        {
            RuleFor(x => x.ClientTypes).NotNull().IsInEnum();
        }
    }
}
