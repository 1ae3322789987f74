/*
 * Checks a sign-in request. The login, the password and the storage id must each hold a
 * non-whitespace character, each reporting its own localized message. The client type must be a
 * declared enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Resources;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Login
{
    /// <summary>
    /// Валидация запрос входа в систему.
    /// </summary>
    public class SignInRequestValidator : AbstractValidator<SignInRequest>
    {
        /// <summary>
        /// Валидация запрос входа в систему.
        /// </summary>
        public SignInRequestValidator()
        {
            // IsNullOrWhiteSpace treats null, "" and "   " alike, so a login of only spaces fails
            // with the user-name message.
            RuleFor(x => x.Login)
                .Must(x => !string.IsNullOrWhiteSpace(x))
                .WithMessage(ErrorStrings.UserNameIsEmpty);
            RuleFor(x => x.Password)
                .Must(x => !string.IsNullOrWhiteSpace(x))
                .WithMessage(ErrorStrings.PasswordIsEmpty);
            RuleFor(x => x.StorageId)
                .Must(x => !string.IsNullOrWhiteSpace(x))
                .WithMessage(ErrorStrings.StorageIdCannotBeEmpty);
            RuleFor(x => x.ClientType).IsInEnum();
        }
    }
}
