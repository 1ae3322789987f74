/*
 * Requires the ticket, user and approvement stage numbers all to be positive; for example 0 fails
 * both NotEmpty and GreaterThan, giving two errors, while -3 fails only GreaterThan.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets
{
    public class SetApprovementStageUserRequestValidator : AbstractValidator<ISetApprovementStageUserTicketRequest>
    {
        public SetApprovementStageUserRequestValidator()
        {
            RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.UserId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.ApprovementStageNumber).NotEmpty().GreaterThan(0);
        }
    }
}
