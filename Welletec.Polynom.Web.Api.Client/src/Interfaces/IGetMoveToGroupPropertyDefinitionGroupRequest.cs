/*
 * A request with a target Group and an Identifier, both as identifiable objects. JSON writes
 * GetMoveToGroupPropertyDefinitionGroupRequest by its own shape and writes other implementations
 * as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetMoveToGroupPropertyDefinitionGroupRequest))]
public interface IGetMoveToGroupPropertyDefinitionGroupRequest : IWebApiRequest
{
    IIdentifiableObject Group { get; set; }
    IIdentifiableObject Identifier { get; set; }
}
