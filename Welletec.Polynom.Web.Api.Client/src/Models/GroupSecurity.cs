/*
 * Group security model: adds group rights and per-concept security entries to StructureSecurity.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGroupSecurity" />
public class GroupSecurity : StructureSecurity, IGroupSecurity
{
    /// <summary>
    /// Starts as an empty list, so a new instance can be enumerated without a null check.
    /// </summary>
    public List<IGroupStructureRight> Rights { get; set; } = new();
    public List<IConceptStructureSecurity> SecurityConcepts { get; set; } = new();
}
