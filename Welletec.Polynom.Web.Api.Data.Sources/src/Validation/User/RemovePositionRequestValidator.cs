/*
 * Checks a request that removes a position from a user: both ids must be positive, so 0 or any
 * negative value fails.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.User;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.User
{
    public class RemovePositionRequestValidator : AbstractValidator<IRemovePositionRequest>
    {
        public RemovePositionRequestValidator()
        {
            // NotEmpty rejects only the default 0, while GreaterThan also rejects negatives such
            // as -3.
            RuleFor(x => x.PositionId)
                .NotEmpty()
                .GreaterThan(0);
            RuleFor(x => x.UserId)
                .NotEmpty()
                .GreaterThan(0);
        }
    }
}
