/*
 * Request to create a ticket. Only Name is a non-nullable scalar, while the nature, priority,
 * planned completion, structure item and ticket object are all optional.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания обращения
/// </summary>
public class CreateTicketRequest : WebApiRequest, ICreateTicketRequest
{
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public TicketNature? Nature { get; set; }
    public TicketPriority? Priority { get; set; }
    public DateTime? PlannedDateOfCompletion { get; set; }
    public IIdentifiableObject? StructureItem { get; set; }
    public IIdentifiableObject? TicketObject { get; set; }
    /// <summary>
    /// File names and properties start as empty lists. Values, like the other optional fields,
    /// stays null when omitted.
    /// </summary>
    public List<ITicketFileNameInfo> FileNames { get; set; } = new();
    public List<IPropertyValueItem> Properties { get; set; } = new();
    public IAblePropertyValuesRequest? Values { get; set; }
}
