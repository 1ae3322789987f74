/*
 * A request with a List identifier and a RoleItem identifier, both identifiable objects. JSON
 * writes GetRoleItemRestrictedListRequest by its own shape and writes other implementations as
 * this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetRoleItemRestrictedListRequest))]
public interface IGetRoleItemRestrictedListRequest :IWebApiRequest
{
    IIdentifiableObject List { get; set; }
    IIdentifiableObject RoleItem { get; set; }
}
