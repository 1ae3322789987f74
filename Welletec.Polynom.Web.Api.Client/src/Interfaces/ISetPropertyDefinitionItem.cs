/*
 * Marks set items as a kind of simple row property definition item, with the model class as the
 * registered JSON implementation.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetPropertyDefinitionItem))]
public interface ISetPropertyDefinitionItem : ISimpleRowPropertyDefinitionItem
{
}
