/*
 * Checks a ticket search request, and only the search text is constrained, just against null, so
 * an empty string passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets;

///<summary>
/// Класс рализует валидацию <see cref="IExecuteSearchTicketRequest"/>
///</summary>
public class SearchRequestValidator : AbstractValidator<IExecuteSearchTicketRequest>
{
    ///<inheritdoc cref="SearchRequestValidator" />
    public SearchRequestValidator()
    {
        this.RuleFor(x => x.SearchText).NotNull();
        // The paging rules have no validators, so zero or negative page numbers and sizes pass
        // here.
        this.RuleFor(x => x.PageNumber);
        this.RuleFor(x => x.PageSize);
    }
}
