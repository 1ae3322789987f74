/*
 * Applies the same checks as the ticket request validator to a get-table ticket request: a defined
 * table type enum value plus non-null filters and sorts collections.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets
{
    public class TicketTableRequestValidator : AbstractValidator<IGetTableTicketRequest>
    {
        public TicketTableRequestValidator()
        {
            RuleFor(x => x.TicketTableType).NotNull().IsInEnum();
            RuleFor(x => x.Filters).NotNull();
            RuleFor(x => x.Sorts).NotNull();
            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
