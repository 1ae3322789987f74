/*
 * A response that holds a list of extra location strings. JSON writes GetExtraLocationsResponse by
 * its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetExtraLocationsResponse))]
public interface IGetExtraLocationsResponse
{
    List<string> ExtraLocations { get; set; }
}
