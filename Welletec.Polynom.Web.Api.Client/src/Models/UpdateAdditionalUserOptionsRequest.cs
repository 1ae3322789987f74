/*
 * Request model for additional user options: two flags and a list of per-restricted-list option
 * requests, each wrapped in Optional<T>.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateAdditionalUserOptionsRequest : WebApiRequest, IUpdateAdditionalUserOptionsRequest
{
    public Optional<bool> IsSuitableForAllRestrictedLists { get; set; }
    public Optional<bool> IsWithoutAllRestrictedLists { get; set; }
    public Optional<List<IUpdateUserOptionsForRestrictedListRequest>> UserOptionsForRestrictedLists { get; set; }
}
