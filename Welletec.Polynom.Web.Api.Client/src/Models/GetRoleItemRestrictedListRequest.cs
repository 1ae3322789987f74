/*
 * Request pairing a list reference with a role item; neither reference has an initializer, so both
 * are null until set.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetRoleItemRestrictedListRequest" />
public class GetRoleItemRestrictedListRequest : WebApiRequest, IGetRoleItemRestrictedListRequest
{
    public IIdentifiableObject List { get; set; }
    public IIdentifiableObject RoleItem { get; set; }
}
