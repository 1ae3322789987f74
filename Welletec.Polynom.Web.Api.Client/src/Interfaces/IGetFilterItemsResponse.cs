/*
 * Extends the base response with two separate lists of classification tree filter items, one for
 * elements and one for groups. JSON writes GetFilterItemsResponse by its own shape and writes
 * others as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetFilterItemsResponse))]
public interface IGetFilterItemsResponse : IWebApiResponse
{
    List<IClassificationTreeFilterItem> Elements { get; set; }
    List<IClassificationTreeFilterItem> Groups { get; set; }
}
