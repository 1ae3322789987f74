using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

/// <summary>
/// Представляет собой валидатор к запросу перечня заявок по введенным текстовым данным.
/// </summary>
public class SearchRequestValidator : AbstractValidator<ExecuteSearchTicketRequest>
{
    /// <summary>
    /// The search text must be present, but the paging values are not constrained.
    /// </summary>
    public SearchRequestValidator()
    {
        // An empty string passes; only null fails.
        RuleFor(x => x.SearchText).NotNull();
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
