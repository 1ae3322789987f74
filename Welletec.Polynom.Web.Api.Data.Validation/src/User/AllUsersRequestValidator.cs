/*
 * Declares rules for the filter string, page number and page size but chains no validator onto
 * them, so any values pass.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User;

public class AllUsersRequestValidator : AbstractValidator<AllUsersRequest>
{
    public AllUsersRequestValidator()
    {
        this.RuleFor(x => x.FilterString);
        this.RuleFor(x => x.PageNumber);
        this.RuleFor(x => x.PageSize);
    }
}
