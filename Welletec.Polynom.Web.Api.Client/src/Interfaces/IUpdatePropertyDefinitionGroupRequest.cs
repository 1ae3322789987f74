/*
 * Update of a property definition group that is limited to an Optional description and name, with
 * the identifier inherited through IUpdateRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdatePropertyDefinitionGroupRequest))]
public interface IUpdatePropertyDefinitionGroupRequest : IUpdateRequest
{
    Optional<string> Description { get; set; }
    Optional<string> Name { get; set; }
}
