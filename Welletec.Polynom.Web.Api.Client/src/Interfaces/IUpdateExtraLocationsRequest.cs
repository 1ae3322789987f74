/*
 * Carries a list of extra location strings for the object named by Identifier; unlike most
 * requests here, it has no base interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateExtraLocationsRequest))]
public interface IUpdateExtraLocationsRequest
{
    List<string> ExtraLocations { get; set; }
    IIdentifiableObject Identifier { get; set; }
}
