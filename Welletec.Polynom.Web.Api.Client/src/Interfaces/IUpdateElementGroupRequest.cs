/*
 * Element group update whose members match IUpdateElementCatalogRequest one for one, registered
 * for polymorphic JSON with UpdateElementGroupRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateElementGroupRequest))]
public interface IUpdateElementGroupRequest : IUpdateRequest
{
    Optional<string> Description { get; set; }
    Optional<int> IconCode { get; set; }
    Optional<bool> IsEntry { get; set; }
    Optional<string> Name { get; set; }
}
