/*
 * Update of a measure entity in which BasicUnit is an Optional identity reference to a unit,
 * alongside an Optional code and name.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateMeasureEntityRequest))]
public interface IUpdateMeasureEntityRequest : IUpdateRequest
{
    Optional<IIdentifiableObject> BasicUnit { get; set; }
    Optional<string> Code { get; set; }
    Optional<string> Name { get; set; }
}
