/*
 * Registers PageNumber and PageSize as rules with no validators, so any pair of values passes,
 * including zero or negative ones.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class PaginatedRequestValidator : AbstractValidator<PaginatedRequest>
{
    public PaginatedRequestValidator()
    {
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
