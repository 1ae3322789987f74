/*
 * Response that groups the objects linkable to an assortment instance: the assortment, the
 * instance itself, the material and the standard size, each as a classifiable object with name,
 * icon and path.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AssortmentInstanceLinkablesResponse))]
  public interface IAssortmentInstanceLinkablesResponse : IWebApiResponse
  {
    IClassifiableObject Assortment { get; set; }
    IClassifiableObject AssortmentInstance { get; set; }
    IClassifiableObject Material { get; set; }
    IClassifiableObject StandardSize { get; set; }
  }
}
