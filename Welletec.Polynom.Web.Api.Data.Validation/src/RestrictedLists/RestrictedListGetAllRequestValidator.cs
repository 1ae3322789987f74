using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.RestrictedLists;

/// <summary>
/// Validator for the request for restricted lists
/// </summary>
public class RestrictedListGetAllRequestValidator : AbstractValidator<GetByUserRestrictedListRequest>
{
    /// <summary>
    /// Primary constructor
    /// </summary>
    public RestrictedListGetAllRequestValidator()
    {
        // Page numbers start at 1, so 0 and negative values are rejected.
        RuleFor(x => x.PageNumber).NotEmpty().GreaterThan(0);
        // A page size of 0 passes this rule. Only negative sizes are rejected.
        RuleFor(x => x.PageSize).NotNull().GreaterThanOrEqualTo(0);
        // This rule has no validators, so any filter, including null, is accepted.
        RuleFor(x => x.FilterString);
    }
}
