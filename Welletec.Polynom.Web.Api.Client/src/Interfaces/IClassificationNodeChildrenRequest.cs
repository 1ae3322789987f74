/*
 * Request for the children of one parent node in a classification tree; it reuses the tree
 * request's filtering and options and adds start and end indexes beside the inherited paging
 * members.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassificationNodeChildrenRequest))]
  public interface IClassificationNodeChildrenRequest : IClassificationTreeRequest, IPaginatedRequest, IWebApiRequest
  {
    int EndIndex { get; set; }
    IIdentifiableObject ParentNodeObject { get; set; }
    int StartIndex { get; set; }
  }
}
