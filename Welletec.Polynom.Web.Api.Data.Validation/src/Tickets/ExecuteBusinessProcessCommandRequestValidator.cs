/*
 * Validates a request to run a business-process command on a ticket.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class ExecuteBusinessProcessCommandRequestValidator
    : AbstractValidator<ExecuteBusinessProcessCommandTicketRequest>
{
    public ExecuteBusinessProcessCommandRequestValidator()
    {
        // NotEmpty rejects 0 and GreaterThan(0) also rejects negatives, so -2 passes the first
        // check but fails the second.
        RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.CommandNumber).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Note);
        RuleFor(x => x.UserId);
    }
}
