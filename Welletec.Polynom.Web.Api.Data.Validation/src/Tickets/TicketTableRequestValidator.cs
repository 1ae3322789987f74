/*
 * Validates a ticket table request with the same checks as the ticket list request: a known table
 * type, with filters and sorts present.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class TicketTableRequestValidator : AbstractValidator<GetTableTicketRequest>
{
    public TicketTableRequestValidator()
    {
        RuleFor(x => x.TicketTableType).NotNull().IsInEnum();

        // An empty Filters or Sorts collection still passes; only null fails.
        RuleFor(x => x.Filters).NotNull();

        RuleFor(x => x.Sorts).NotNull();

        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
