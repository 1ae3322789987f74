/*
 * Checks a request to run a business-process command on a ticket: the ticket id and the command
 * number must both be greater than zero.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets;

///<summary>
/// Класс рализует валидацию <see cref="IExecuteBusinessProcessCommandTicketRequest"/>
///</summary>
public class ExecuteBusinessProcessCommandRequestValidator : AbstractValidator<IExecuteBusinessProcessCommandTicketRequest>
{
    ///<inheritdoc cref="ExecuteBusinessProcessCommandRequestValidator" />
    public ExecuteBusinessProcessCommandRequestValidator()
    {
        // A value of 0 fails both NotEmpty and GreaterThan and so reports two errors, while a
        // negative value fails only GreaterThan.
        this.RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        this.RuleFor(x => x.CommandNumber).NotEmpty().GreaterThan(0);
        // Note and UserId have no validators, so any value passes, null included.
        this.RuleFor(x => x.Note);
        this.RuleFor(x => x.UserId);
    }
}
