/*
 * Checks a request to report a ticket to an administrator: the ticket id must be positive, and the
 * note rule has no validators and accepts any value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets;

///<summary>
///Валидатор запроса на  доклад администратору
///</summary>
public class ReportToAdministratorRequestValidator : AbstractValidator<IReportToAdministratorTicketRequest>
{
    ///<inheritdoc cref="ReportToAdministratorRequestValidator" />
    public ReportToAdministratorRequestValidator()
    {
        this.RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        this.RuleFor(x => x.Note);
    }
}
