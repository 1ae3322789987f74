/*
 * Update of a reference object's description, icon code and name, each Optional-wrapped, with the
 * target identified through the inherited IUpdateRequest members.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateReferenceRequest))]
public interface IUpdateReferenceRequest : IUpdateRequest
{
    Optional<string> Description { get; set; }
    Optional<int> IconCode { get; set; }
    Optional<string> Name { get; set; }
}
