/*
 * Request that reorders the appointed concepts of the identified object; the integer list is
 * serialized as a JSON array, so its element order is kept.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AppointedConceptsOrderRequest))]
  public interface IAppointedConceptsOrderRequest : IIdentifierRequest, IIdentifiableObject, IWebApiRequest
  {
    List<int> AppointedConcepts { get; set; }
  }
}
