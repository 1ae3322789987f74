/*
 * Validates a ticket revocation request, rejecting any ticket id that is zero or negative.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class RevokeRequestValidator : AbstractValidator<RevokeTicketRequest>
{
    public RevokeRequestValidator()
    {
        RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Note);
    }
}
