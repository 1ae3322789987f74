/*
 * Paginated request for listing users, narrowed by a filter string; the paging members come from
 * the inherited paginated-request contract.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AllUsersRequest))]
  public interface IAllUsersRequest : IPaginatedRequest, IWebApiRequest
  {
    string FilterString { get; set; }
  }
}
