/*
 * Validates an update-ticket request by constraining only the identifying pair, ObjectId and
 * TypeId; the other properties listed, such as name, priority, structure item and values, have no
 * validators attached.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets
{
    public class UpdateTicketRequestValidator : AbstractValidator<IUpdateTicketRequest>
    {
        public UpdateTicketRequestValidator()
        {

            // A zero id trips both NotEmpty and GreaterThan, so it reports two messages; a
            // negative id such as -5 trips only GreaterThan.
            RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
            // IsInEnum rejects a number cast into the enum type that matches no declared member.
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
}
