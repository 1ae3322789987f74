/*
 * Checks a request to remove a position from a user: both ids must be positive, so 0 fails
 * NotEmpty and GreaterThan while -1 fails only GreaterThan.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User
{
    public class RemovePositionRequestValidator: AbstractValidator<RemovePositionRequest>
    {
        #region .ctor
        public RemovePositionRequestValidator()
        {
            RuleFor(x=>x.PositionId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.UserId).NotEmpty().GreaterThan(0);
        }
        #endregion
    }
}
