/*
 * A request that holds a list of identifiable objects and does not derive from the base request.
 * JSON writes GetLocationsRequest by its own shape and writes others as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetLocationsRequest))]
public interface IGetLocationsRequest
{
    List<IIdentifiableObject> Identifiers { get; set; }
}
