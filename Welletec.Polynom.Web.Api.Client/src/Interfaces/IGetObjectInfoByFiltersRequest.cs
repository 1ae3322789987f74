/*
 * Has the same shape as the filter column values request: an element group and a list of per-table
 * test filter requests. JSON writes GetObjectInfoByFiltersRequest by its own shape.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetObjectInfoByFiltersRequest))]
public interface IGetObjectInfoByFiltersRequest
{
    IIdentifiableObject ElementGroup { get; set; }
    List<IGetTestFilterValuesRequest> Tables { get; set; }
}
