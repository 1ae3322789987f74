/*
 * Update request holding a role item, typed as an identifier request, and an Optional bool value.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateRoleRestrictedListRequest : UpdateRequest, IUpdateRoleRestrictedListRequest
{
    public IIdentifierRequest RoleItem { get; set; }
    public Optional<bool> Value { get; set; }
}
