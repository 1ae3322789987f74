/*
 * Checks a ticket revoke request: the ticket id must be greater than zero, and the note has no
 * validators attached and is not checked.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets;

///<summary>
/// Класс рализует валидацию <see cref="IRevokeTicketRequest"/>
///</summary>
public class RevokeRequestValidator : AbstractValidator<IRevokeTicketRequest>
{
    ///<inheritdoc cref="RevokeRequestValidator" />
    public RevokeRequestValidator()
    {
        this.RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        this.RuleFor(x => x.Note);
    }
}
