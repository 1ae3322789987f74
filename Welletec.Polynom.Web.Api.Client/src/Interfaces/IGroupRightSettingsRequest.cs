/*
 * A request that pairs a GroupIdentifier with one group structure right. JSON writes
 * GroupRightSettingsRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GroupRightSettingsRequest))]
public interface IGroupRightSettingsRequest : IWebApiRequest
{
    IIdentifiableObject GroupIdentifier { get; set; }
    IGroupStructureRight StructureRight { get; set; }
}
