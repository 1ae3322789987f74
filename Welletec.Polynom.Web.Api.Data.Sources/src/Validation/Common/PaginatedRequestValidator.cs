/*
 * Declares rules for PageNumber and PageSize with no validators attached, so any page values pass.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Common;

public class PaginatedRequestValidator : AbstractValidator<IPaginatedRequest>
{
    public PaginatedRequestValidator()
    {
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
