/*
 * Contract for a generic add-to request that places one referenced item under one referenced
 * owner, with both sides sent as identifier references rather than full objects.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AddToRequest))]
  public interface IAddToRequest : IWebApiRequest
  {
    IIdentifiableObject Item { get; set; }
    IIdentifiableObject Owner { get; set; }
  }
}
