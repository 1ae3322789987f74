/*
 * Update request for a permission, with an Optional code, description, name and list of permission
 * items.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdatePermissionRequest : UpdateRequest, IUpdatePermissionRequest
{
    public Optional<string> Code { get; set; }
    public Optional<string> Description { get; set; }
    public Optional<string> Name { get; set; }
    public Optional<List<IPermissionItem>> PermissionItems { get; set; }
}
