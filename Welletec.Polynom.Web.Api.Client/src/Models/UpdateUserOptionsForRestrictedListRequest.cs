/*
 * Per-restricted-list user option: an object id and a nullable enabled flag that starts null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateUserOptionsForRestrictedListRequest : WebApiRequest, IUpdateUserOptionsForRestrictedListRequest
{
    public bool? IsEnabled { get; set; }
    public int ObjectId { get; set; }
}
