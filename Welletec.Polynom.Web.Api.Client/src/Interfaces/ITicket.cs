/*
 * Full ticket model with permission flags, people, dates, classification links, priority and
 * status; IUpdateTicketRequest carries editable counterparts of many of these fields.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Заявка
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Ticket))]
public interface ITicket : INamedObject, IHaveDescription, IHaveWriteAccess
{
    /// <summary>
    /// The Can* flags pair with fields below, e.g. CanEditPriority with Priority and CanEditNumber
    /// with Number; this interface only carries them and checks nothing.
    /// </summary>
    bool CanAddApprovementStage { get; set; }
    bool CanDelete { get; set; }
    bool CanEditAdditionalProperties { get; set; }
    bool CanEditAttachments { get; set; }
    bool CanEditCurrentAccountableUser { get; set; }
    bool CanEditDescription { get; set; }
    bool CanEditName { get; set; }
    bool CanEditNature { get; set; }
    bool CanEditNumber { get; set; }
    bool CanEditObjectLocation { get; set; }
    bool CanEditPlannedDateOfCompletion { get; set; }
    bool CanEditPriority { get; set; }
    bool CanEditStructureItemLocation { get; set; }
    bool CanRevoke { get; set; }
    IUser? Creator { get; set; }
    IUser? CurrentAccountableUser { get; set; }
    /// <summary>
    /// DateOfCreation is a non-nullable DateTime, while start, completion and planned completion
    /// are nullable and may be absent.
    /// </summary>
    DateTime DateOfCreation { get; set; }
    DateTime? DateOfCompletion { get; set; }
    DateTime? DateOfStart { get; set; }
    TicketNature Nature { get; set; }
    string? Number { get; set; }
    string? ObjectLocation { get; set; }
    DateTime? PlannedDateOfCompletion { get; set; }
    TicketPriority Priority { get; set; }
    TicketStatus Status { get; set; }
    /// <summary>
    /// StructureItem and TicketObject are IClassificationObject references, each paired with a
    /// free-text location string.
    /// </summary>
    IClassificationObject? StructureItem { get; set; }
    string? StructureItemLocation { get; set; }
    IClassificationObject? TicketObject { get; set; }
}
