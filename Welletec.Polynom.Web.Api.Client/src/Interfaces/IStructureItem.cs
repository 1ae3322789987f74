/*
 * Adds no members to IAccessControlObject; unregistered implementations serialized through it fall
 * back to this interface's contract instead of throwing.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StructureItem))]
public interface IStructureItem : IAccessControlObject
{
}
