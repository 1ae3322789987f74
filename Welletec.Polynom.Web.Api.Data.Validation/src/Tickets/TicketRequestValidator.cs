/*
 * Validates a ticket list request, requiring a defined table type and filter and sort collections
 * that are not null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class TicketRequestValidator : AbstractValidator<TicketRequest>
{
    public TicketRequestValidator()
    {
        // IsInEnum fails for a value with no named enum member, such as a cast integer.
        RuleFor(x => x.TicketTableType).NotNull().IsInEnum();

        RuleFor(x => x.Filters).NotNull();

        RuleFor(x => x.Sorts).NotNull();

        RuleFor(x => x.PageNumber);

        RuleFor(x => x.PageSize);
    }
}
