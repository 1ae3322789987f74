/*
 * Requires a positive object id on a restricted-list option update; IsEnabled carries no
 * constraint.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.UserOptions;

public class UserOptionsForRestrictedListEditRequestValidator : AbstractValidator<UpdateUserOptionsForRestrictedListRequest>
{
    public UserOptionsForRestrictedListEditRequestValidator()
    {
        // NotEmpty rejects 0 and GreaterThan(0) rejects negatives, so -1 fails once and 0 fails
        // twice.
        this.RuleFor(x => x.ObjectId)
            .NotEmpty()
            .GreaterThan(0);
        this.RuleFor(x => x.IsEnabled);
    }
}
