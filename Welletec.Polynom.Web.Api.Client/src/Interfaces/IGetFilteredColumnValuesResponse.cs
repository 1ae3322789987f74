/*
 * A response that combines the four container interfaces with a list of table filter results and a
 * TotalCombinations count, typed long rather than int. JSON writes GetFilteredColumnValuesResponse
 * by its own shape.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetFilteredColumnValuesResponse))]
public interface IGetFilteredColumnValuesResponse: IPropertyOwnerContainer, IPropertyValueContainer, IPropertyDefinitionContainer, IMeasureEntityContainer
{
    List<ITableFilterResult> Results { get; set; }
    long TotalCombinations { get; set; }
}
