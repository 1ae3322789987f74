/*
 * A response that is also a property owner, property value, property definition and measure entity
 * container, and it adds a list of element factory filter tables. JSON writes
 * GetFilterTableResponse by its own shape.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetFilterTableResponse))]
public interface IGetFilterTableResponse : IPropertyOwnerContainer, IPropertyValueContainer, IPropertyDefinitionContainer, IMeasureEntityContainer
{
    List<IElementFactoryFilterTable> Tables { get; set; }
}
