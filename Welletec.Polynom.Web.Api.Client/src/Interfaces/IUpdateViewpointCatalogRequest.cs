/*
 * Request contract that updates a viewpoint catalog named through IIdentifierRequest, with an
 * Optional name and entry flag; UpdateViewpointCatalogRequest is its registered derived type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateViewpointCatalogRequest))]
public interface IUpdateViewpointCatalogRequest : IIdentifierRequest
{
    Optional<bool> IsEntry { get; set; }
    Optional<string> Name { get; set; }
}
