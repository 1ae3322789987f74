/*
 * Extends structure right with an IsOverridden flag. It is the element type of
 * IGroupSecurity.Rights and the StructureRight of the group right settings request.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GroupStructureRight))]
public interface IGroupStructureRight : IStructureRight
{
    bool IsOverridden { get; set; }
}
