/*
 * Validates a report-to-administrator request, which needs only a positive ticket id.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class ReportToAdministratorRequestValidator
    : AbstractValidator<ReportToAdministratorTicketRequest>
{
    public ReportToAdministratorRequestValidator()
    {
        // Zero and negative ids both fail.
        RuleFor(x => x.TicketId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Note);
    }
}
