/*
 * Checks a user update request: the user identifier must be present, with a positive object id and
 * a defined type id, while the profile fields such as names, contact details and the administrator
 * flag are registered as rules too.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User
{
    public class UpdateUserRequestValidator: AbstractValidator<UpdateUserRequest>
    {
        #region .ctor
        public UpdateUserRequestValidator()
        {
            RuleFor(x=>x.Identifier).NotEmpty();
            // When stops this rule from reading ObjectId off a null Identifier.
            RuleFor(x=>x.Identifier.ObjectId).NotEmpty().GreaterThan(0).When(x => x.Identifier != null);
            RuleFor(x=>x.Identifier.TypeId).NotNull().IsInEnum().When(x => x.Identifier != null);
            RuleFor(x => x.AdditionalInfo);
            RuleFor(x=>x.Email);
            RuleFor(x=>x.FirstName);
            RuleFor(x=>x.Im);
            RuleFor(x=>x.IsAdministrator);
            RuleFor(x=>x.LastName);
            RuleFor(x=>x.Patronymic);
            RuleFor(x=>x.Phone);
            RuleFor(x=>x.Web);
        }
        #endregion
    }
}
