using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Login
{
    /// <summary>
    /// Валидация запроса обновления токена.
    /// </summary>
    public class RefreshTokenRequestValidator : AbstractValidator<UpdateTokenRequest>
    {
        /// <summary>
        /// Валидация запроса обновления токена.
        /// </summary>
        public RefreshTokenRequestValidator()
        {
            // No condition is attached, so an empty or null token passes this validator.
            RuleFor(x => x.RefreshToken);
        }
    }
}
