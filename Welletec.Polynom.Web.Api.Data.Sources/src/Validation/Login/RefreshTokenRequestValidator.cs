/*
 * A FluentValidation validator for token-refresh requests, bound to the IUpdateTokenRequest
 * interface and built in its constructor.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Login;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Login
{
    public class RefreshTokenRequestValidator : AbstractValidator<IUpdateTokenRequest>
    {
        public RefreshTokenRequestValidator()
        {
            RuleFor(x => x.RefreshToken);
        }
    }
}
