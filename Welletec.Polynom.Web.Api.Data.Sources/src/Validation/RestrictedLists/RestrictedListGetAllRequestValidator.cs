/*
 * Checks paging for a restricted-list query; FilterString has a rule with no conditions attached,
 * so any filter value passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.RestrictedLists;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.RestrictedLists
{
    public class RestrictedListGetAllRequestValidator : AbstractValidator<IGetByUserRestrictedListRequest>
    {
        public RestrictedListGetAllRequestValidator()
        {
            RuleFor(x => x.PageNumber).NotEmpty().GreaterThan(0);
            // A PageSize of 0 passes, whereas PageNumber must be at least 1.
            RuleFor(x => x.PageSize).NotNull().GreaterThanOrEqualTo(0);
            RuleFor(x => x.FilterString);
        }
    }
}
