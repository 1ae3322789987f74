/*
 * Update request for a ticket. Text, dates, enum settings, reset flags and object references are
 * Optional fields, while Values and Properties are plain members.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateTicketRequest : UpdateRequest, IUpdateTicketRequest
{
    public Optional<string> Description { get; set; }
    public Optional<bool> IsNeededToResetApprovers { get; set; }
    public Optional<bool> IsNeededToResetExecutors { get; set; }
    public Optional<string> Name { get; set; }
    public Optional<TicketNature> Nature { get; set; }
    public Optional<string> Number { get; set; }
    public Optional<string> ObjectLocationNote { get; set; }
    public Optional<DateTime> PlannedDateOfCompletion { get; set; }
    public Optional<TicketPriority> Priority { get; set; }
    public Optional<IIdentifiableObject> StructureItem { get; set; }
    public Optional<string> StructureItemLocationNote { get; set; }
    public Optional<IIdentifiableObject> TicketObject { get; set; }
    public IAblePropertyValuesRequest Values { get; set; }
    /// <summary>
    /// Properties starts as an empty list, so callers can add items without creating one. Values
    /// has no initializer and starts null.
    /// </summary>
    public List<IPropertyValueItem> Properties { get; set; } = new List<IPropertyValueItem>();
}
