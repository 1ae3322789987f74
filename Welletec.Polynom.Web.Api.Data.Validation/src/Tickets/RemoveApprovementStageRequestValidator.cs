/*
 * Validates removing an approvement stage from a ticket; both the ticket id and the stage number
 * must be greater than zero.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class RemoveApprovementStageRequestValidator
    : AbstractValidator<RemoveApprovementStageTicketRequest>
{
    public RemoveApprovementStageRequestValidator()
    {
        RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.ApprovementStageNumber).NotEmpty().GreaterThan(0);
    }
}
