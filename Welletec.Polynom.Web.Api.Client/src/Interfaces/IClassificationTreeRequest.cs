/*
 * Paginated request for a classification tree, carrying filter options and tree options as enums
 * plus a free-text filter string; the paging members come from the inherited contract.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassificationTreeRequest))]
  public interface IClassificationTreeRequest : IPaginatedRequest, IWebApiRequest
  {
    TreeFilterOptions FilterOptions { get; set; }
    string FilterString { get; set; }
    ClassificationTreeOptions Options { get; set; }
  }
}
