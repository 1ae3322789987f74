/*
 * Registers rules for four SearchRequest properties but attaches no validator to any of them, so
 * every request passes validation.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Search;

public class QueryRequestValidator : AbstractValidator<SearchRequest>
{
    public QueryRequestValidator()
    {
        RuleFor(x => x.SearchText);

        RuleFor(x => x.Scopes);

        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
