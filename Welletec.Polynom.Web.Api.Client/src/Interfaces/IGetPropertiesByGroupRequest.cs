/*
 * A paginated request scoped to a ParentGroup identifier. JSON writes GetPropertiesByGroupRequest
 * by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetPropertiesByGroupRequest))]
public interface IGetPropertiesByGroupRequest : IPaginatedRequest
{
    IIdentifiableObject ParentGroup { get; set; }
}
