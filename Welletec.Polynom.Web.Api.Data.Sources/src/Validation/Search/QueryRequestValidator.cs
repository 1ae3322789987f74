/*
 * Declares rules for the search request's text, scopes, page number and page size without
 * attaching any conditions, so every value of these passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Search
{
    public class QueryRequestValidator : AbstractValidator<ISearchRequest>
    {
        public QueryRequestValidator()
        {
            RuleFor(x => x.SearchText);
            RuleFor(x => x.Scopes);
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
