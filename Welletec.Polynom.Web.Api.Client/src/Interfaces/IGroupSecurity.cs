/*
 * Extends structure security with a list of group structure rights and a list of concept structure
 * security entries. JSON writes GroupSecurity by its own shape and writes others as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GroupSecurity))]
public interface IGroupSecurity : IStructureSecurity
{
    List<IGroupStructureRight> Rights { get; set; }
    List<IConceptStructureSecurity> SecurityConcepts { get; set; }
}
