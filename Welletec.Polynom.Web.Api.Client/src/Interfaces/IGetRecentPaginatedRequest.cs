/*
 * A paginated request with an EvaluatedAttribute identifier and a FilterString. JSON writes
 * GetRecentPaginatedRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetRecentPaginatedRequest))]
public interface IGetRecentPaginatedRequest : IPaginatedRequest
{
    IIdentifiableObject EvaluatedAttribute { get; set; }
    string FilterString { get; set; }
}
