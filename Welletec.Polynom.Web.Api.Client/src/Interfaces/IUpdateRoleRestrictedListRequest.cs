/*
 * Update request pairing a role item with an Optional boolean value.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdateRoleRestrictedListRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateRoleRestrictedListRequest))]
public interface IUpdateRoleRestrictedListRequest : IUpdateRequest
{
    /// <summary>
    /// RoleItem is typed as IIdentifierRequest rather than IIdentifiableObject, unlike the identity
    /// references elsewhere in these requests.
    /// </summary>
    IIdentifierRequest RoleItem { get; set; }
    Optional<bool> Value { get; set; }
}
