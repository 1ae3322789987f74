/*
 * Update of a permission's code, description, name and items, each of which is Optional-wrapped.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdatePermissionRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdatePermissionRequest))]
public interface IUpdatePermissionRequest : IUpdateRequest
{
    Optional<string> Code { get; set; }
    Optional<string> Description { get; set; }
    Optional<string> Name { get; set; }
    /// <summary>
    /// PermissionItems wraps a full List of IPermissionItem objects rather than the identity
    /// references most lists in these requests hold.
    /// </summary>
    Optional<List<IPermissionItem>> PermissionItems { get; set; }
}
