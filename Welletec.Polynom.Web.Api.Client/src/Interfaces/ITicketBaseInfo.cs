/*
 * Lightweight ticket summary: name, icon, id and write access come through inherited interfaces,
 * plus the optional Number that ITicket also carries.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Базовые сведения о заявке
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TicketBaseInfo))]
public interface ITicketBaseInfo : INamedObject, IHaveIcon, IHaveId, IHaveWriteAccess
{
    string? Number { get; set; }
}
