/*
 * Checks a ticket creation request, but only FileNames and Properties are constrained, and both
 * just need to be non-null.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets;

///<summary>
/// Класс рализует валидацию <see cref="ICreateTicketRequest"/>
///</summary>
public class CreateTicketRequestValidator : AbstractValidator<ICreateTicketRequest>
{
    /// <inheritdoc cref="CreateTicketRequestValidator"/>
    public CreateTicketRequestValidator()
    {
        // A rule with no validator attached adds no check, so Description, Name, Nature,
        // PlannedDateOfCompletion, Priority, StructureItem and TicketObject accept any value, null
        // included.
        this.RuleFor(x => x.Description);
        this.RuleFor(x => x.FileNames).NotNull();
        this.RuleFor(x => x.Name);
        this.RuleFor(x => x.Nature);
        this.RuleFor(x => x.PlannedDateOfCompletion);
        this.RuleFor(x => x.Priority);
        this.RuleFor(x => x.Properties).NotNull();
        this.RuleFor(x => x.StructureItem);
        this.RuleFor(x => x.TicketObject);
    }
}
