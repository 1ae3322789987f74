/*
 * Validates requests that create a ticket, using FluentValidation rules that the constructor
 * registers once for each property.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class CreateTicketRequestValidator :
    AbstractValidator<CreateTicketRequest>
{
    public CreateTicketRequestValidator()
    {
        RuleFor(x => x.Description);

        // NotNull still accepts an empty list, so only a missing FileNames value fails; the same
        // holds for Properties below.
        RuleFor(x => x.FileNames).NotNull();

        RuleFor(x => x.Name);

        RuleFor(x => x.Nature);

        RuleFor(x => x.PlannedDateOfCompletion);

        RuleFor(x => x.Priority);

        RuleFor(x => x.Properties).NotNull();

        RuleFor(x => x.StructureItem);

        RuleFor(x => x.TicketObject);
    }
}
