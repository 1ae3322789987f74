/*
 * A paginated request with an Assortment identifier and a standard-size filter. JSON writes
 * GetStandardSizeRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetStandardSizeRequest))]
public interface IGetStandardSizeRequest : IPaginatedRequest
{
    IIdentifiableObject Assortment { get; set; }
    IStandardsizeFilter Filter { get; set; }
}
