/*
 * Adds no members to IPropertyDefinition; when serialized through it, a StringPropertyDefinition
 * keeps its own full JSON contract.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StringPropertyDefinition))]
public interface IStringPropertyDefinition : IPropertyDefinition
{
}
