/*
 * A paginated request that carries a FilterString. JSON writes GetByUserRestrictedListRequest by
 * its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByUserRestrictedListRequest))]
public interface IGetByUserRestrictedListRequest : IPaginatedRequest
{
    string FilterString { get; set; }
}
