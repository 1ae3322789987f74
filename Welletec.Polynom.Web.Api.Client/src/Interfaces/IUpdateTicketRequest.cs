/*
 * Ticket update that mirrors many editable ITicket fields as Optional members and adds location
 * notes and reset flags.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateTicketRequest))]
public interface IUpdateTicketRequest : IUpdateRequest
{
    Optional<string> Description { get; set; }
    /// <summary>
    /// ITicket has no fields matching IsNeededToResetApprovers and IsNeededToResetExecutors; they
    /// exist only on this request.
    /// </summary>
    Optional<bool> IsNeededToResetApprovers { get; set; }
    Optional<bool> IsNeededToResetExecutors { get; set; }
    Optional<string> Name { get; set; }
    Optional<TicketNature> Nature { get; set; }
    Optional<string> Number { get; set; }
    Optional<string> ObjectLocationNote { get; set; }
    Optional<DateTime> PlannedDateOfCompletion { get; set; }
    Optional<TicketPriority> Priority { get; set; }
    Optional<IIdentifiableObject> StructureItem { get; set; }
    Optional<string> StructureItemLocationNote { get; set; }
    Optional<IIdentifiableObject> TicketObject { get; set; }
    /// <summary>
    /// Values and Properties are not Optional-wrapped, unlike the members above; Properties holds
    /// full IPropertyValueItem objects.
    /// </summary>
    IAblePropertyValuesRequest Values { get; set; }
    List<IPropertyValueItem> Properties { get; set; }
}
