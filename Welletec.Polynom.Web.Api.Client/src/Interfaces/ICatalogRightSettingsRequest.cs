/*
 * Request that applies a structure right to a catalog; the right is sent as a full object while
 * the catalog is only referenced by identifier.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CatalogRightSettingsRequest))]
  public interface ICatalogRightSettingsRequest : IWebApiRequest
  {
    IIdentifiableObject CatalogIdentifier { get; set; }
    IStructureRight Right { get; set; }
  }
}
