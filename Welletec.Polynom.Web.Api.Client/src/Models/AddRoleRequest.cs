#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAddRoleRequest" />
public class AddRoleRequest : WebApiRequest, IAddRoleRequest
{
    /// <inheritdoc cref="IAddRoleRequest.Identifier" />
    public IIdentifiableObject? Identifier { get; set; }

    /// <inheritdoc cref="IAddRoleRequest.RoleIdentifier" />
    public IIdentifiableObject? RoleIdentifier { get; set; }
}
