/*
 * Registers the filter and paging properties of the all-users request with no check attached, so
 * no value of these three fails validation.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.User;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.User
{
    /// <inheritdoc />
    public class AllUsersRequestValidator : AbstractValidator<IAllUsersRequest>
    {
        public AllUsersRequestValidator()
        {
            RuleFor(x => x.FilterString);
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
