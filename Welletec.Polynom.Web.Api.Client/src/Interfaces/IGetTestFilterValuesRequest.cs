/*
 * A list of table filters and a TableAbsoluteCode string. It is the element type of Tables in both
 * the filter column values request and the object info by filters request.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetTestFilterValuesRequest))]
public interface IGetTestFilterValuesRequest
{
    List<ITableFilter> Filters { get; set; }
    string TableAbsoluteCode { get; set; }
}
