/*
 * A paginated request for one StructureItem, with lists of column filters and column orderings.
 * JSON writes GetTableRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetTableRequest))]
public interface IGetTableRequest : IPaginatedRequest
{
    List<IColumnFilterData> Filters { get; set; }
    List<IColumnOrderData> Sorting { get; set; }
    IIdentifiableObject StructureItem { get; set; }
}
