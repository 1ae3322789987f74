/*
 * A response that combines the four container interfaces with a single element factory. JSON
 * writes GetFilterValuesResponse by its own shape and writes other implementations as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetFilterValuesResponse))]
public interface IGetFilterValuesResponse : IPropertyOwnerContainer, IPropertyValueContainer, IPropertyDefinitionContainer, IMeasureEntityContainer
{
    IElementFactory ElementFactory { get; set; }
}
