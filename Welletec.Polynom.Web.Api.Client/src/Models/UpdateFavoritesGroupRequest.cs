/*
 * Request model renaming a favorites group. Name is a plain string that starts empty.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateFavoritesGroupRequest : IdentifierRequest, IUpdateFavoritesGroupRequest
{
    public string Name { get; set; } = string.Empty;
}
