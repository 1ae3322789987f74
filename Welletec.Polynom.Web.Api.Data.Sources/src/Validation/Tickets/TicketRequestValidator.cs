/*
 * Checks a ticket request: the table type must be a declared member of its enum, and the filters
 * and sorts collections must be present, even if empty.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets
{
    public class TicketRequestValidator : AbstractValidator<ITicketRequest>
    {
        public TicketRequestValidator()
        {
            RuleFor(x => x.TicketTableType).NotNull().IsInEnum();
            RuleFor(x => x.Filters).NotNull();
            RuleFor(x => x.Sorts).NotNull();
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
