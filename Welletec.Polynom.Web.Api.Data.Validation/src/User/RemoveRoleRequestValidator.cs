/*
 * Checks a request to remove a role from a user: the role id and user id must each be greater than
 * zero, and each is checked on its own.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User
{
    public class RemoveRoleRequestValidator: AbstractValidator<RemoveRoleRequest>
    {
        #region .ctor
        public RemoveRoleRequestValidator()
        {
            RuleFor(x => x.RoleId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.UserId).NotEmpty().GreaterThan(0);
        }
        #endregion
    }
}
