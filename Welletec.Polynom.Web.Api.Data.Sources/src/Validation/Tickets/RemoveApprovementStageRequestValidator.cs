/*
 * Checks a request to remove an approval stage from a ticket, and both the ticket id and the stage
 * number must be greater than zero.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets;

///<summary>
/// Класс рализует валидацию <see cref="IRemoveApprovementStageTicketRequest"/>
///</summary>
public class RemoveApprovementStageRequestValidator : AbstractValidator<IRemoveApprovementStageTicketRequest>
{
    ///<inheritdoc cref="RemoveApprovementStageRequestValidator" />
    public RemoveApprovementStageRequestValidator()
    {
        this.RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        // A stage number of 0 reports two failures, one from NotEmpty and one from GreaterThan.
        this.RuleFor(x => x.ApprovementStageNumber).NotEmpty().GreaterThan(0);
    }
}
