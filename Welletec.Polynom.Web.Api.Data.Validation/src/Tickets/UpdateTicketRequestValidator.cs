/*
 * Validates a ticket update request, requiring a positive object id and a type id that names a
 * defined enum member.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

public class UpdateTicketRequestValidator : AbstractValidator<UpdateTicketRequest>
{
    public UpdateTicketRequestValidator()
    {
        // NotEmpty catches 0, and GreaterThan(0) catches negatives such as -1.
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        // NotNull can fail only if TypeId is nullable; IsInEnum rejects numbers outside the enum's
        // members.
        RuleFor(x => x.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.Description);
        RuleFor(x => x.Name);
        RuleFor(x => x.Nature);
        RuleFor(x => x.Number);
        RuleFor(x => x.ObjectLocationNote);
        RuleFor(x => x.PlannedDateOfCompletion);
        RuleFor(x => x.Priority);
        RuleFor(x => x.Properties);
        RuleFor(x => x.StructureItem);
        RuleFor(x => x.StructureItem);
        RuleFor(x => x.StructureItemLocationNote);
        RuleFor(x => x.StructureItemLocationNote);
        RuleFor(x => x.TicketObject);
        RuleFor(x => x.Values);
    }
}
