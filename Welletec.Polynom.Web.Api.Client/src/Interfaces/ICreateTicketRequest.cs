/*
 * Request contract for creating a ticket. The name is required, while the description, nature,
 * priority, planned completion date, structure item, object and values may be null.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания обращения
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateTicketRequest))]
public interface ICreateTicketRequest : IWebApiRequest
{
    string Name { get; set; }
    string? Description { get; set; }
    TicketNature? Nature { get; set; }
    TicketPriority? Priority { get; set; }
    DateTime? PlannedDateOfCompletion { get; set; }
    IIdentifiableObject? StructureItem { get; set; }
    IIdentifiableObject? TicketObject { get; set; }
    /// <summary>
    /// File names and property items are non-nullable lists, so an empty list means no entries.
    /// </summary>
    List<ITicketFileNameInfo> FileNames { get; set; }
    List<IPropertyValueItem> Properties { get; set; }
    IAblePropertyValuesRequest? Values { get; set; }
}
