/*
 * Request counterpart of ITableValue that is also an IWebApiRequest: columns stay identity
 * references, but rows use ITablePropertyRowRequest instead of ITablePropertyRow.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableValueRequest))]
public interface ITableValueRequest : IWebApiRequest
{
    List<IIdentifiableObject> Columns { get; set; }
    List<ITablePropertyRowRequest> Rows { get; set; }
}
