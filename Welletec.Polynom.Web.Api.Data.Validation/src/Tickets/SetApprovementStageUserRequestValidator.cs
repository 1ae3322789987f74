/*
 * Validates assigning a user to a ticket's approvement stage: the ticket id, user id and stage
 * number must each be above zero.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class SetApprovementStageUserRequestValidator
    : AbstractValidator<SetApprovementStageUserTicketRequest>
{
    public SetApprovementStageUserRequestValidator()
    {
        RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.UserId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.ApprovementStageNumber).NotEmpty().GreaterThan(0);
    }
}
