/*
 * Checks a password change request: the identifier of the user must be present, with a positive
 * object id and a defined type id.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User
{
    public class ChangePasswordRequestValidator: AbstractValidator<ChangePasswordRequest>
    {
        #region .ctor
        public ChangePasswordRequestValidator()
        {
            RuleFor(x=>x.Identifier).NotEmpty();
            // Both nested rules depend on the When condition; with a null Identifier they are
            // skipped rather than evaluated.
            RuleFor(x=>x.Identifier.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Identifier != null);
            RuleFor(x=>x.Identifier.TypeId).NotNull().IsInEnum().When(x => x.Identifier != null);
            RuleFor(x=>x.Password);
        }
        #endregion
    }
}
