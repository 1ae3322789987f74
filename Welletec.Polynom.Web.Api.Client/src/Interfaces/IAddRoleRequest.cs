/*
 * Requests that a role be added. It carries nullable Identifier and RoleIdentifier references on
 * top of the common IWebApiRequest members.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <inheritdoc cref="IAddRoleRequest" />
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddRoleRequest))]
public interface IAddRoleRequest : IWebApiRequest
{
    IIdentifiableObject? Identifier { get; set; }
    IIdentifiableObject? RoleIdentifier { get; set; }
}
