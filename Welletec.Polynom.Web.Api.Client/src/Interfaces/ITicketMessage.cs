/*
 * Ticket message with author, header, body and edit state; Owner refers by identity to the object
 * the message belongs to.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TicketMessage))]
public interface ITicketMessage : IAccessControlObject
{
    IUserBaseInfo? Author { get; set; }
    string? Body { get; set; }
    bool CanEdit { get; set; }
    DateTime DateOfCreation { get; set; }
    string? Header { get; set; }
    bool IsEdited { get; set; }
    /// <summary>
    /// Messages is nullable and nests further ITicketMessage instances, so replies can form a tree
    /// of any depth.
    /// </summary>
    List<ITicketMessage>? Messages { get; set; }
    TicketMessageType MessageType { get; set; }
    IIdentifiableObject? Owner { get; set; }
}
