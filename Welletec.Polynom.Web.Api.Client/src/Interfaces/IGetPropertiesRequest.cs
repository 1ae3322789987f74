/*
 * A request that names a single Owner identifier. JSON writes GetPropertiesRequest by its own
 * shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetPropertiesRequest))]
public interface IGetPropertiesRequest : IWebApiRequest
{
    IIdentifiableObject Owner { get; set; }
}
