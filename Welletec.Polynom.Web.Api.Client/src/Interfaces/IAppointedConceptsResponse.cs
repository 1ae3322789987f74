/*
 * Response holding a list of appointed concepts together with a flag that says whether that list
 * is in reverse order.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AppointedConceptsResponse))]
  public interface IAppointedConceptsResponse
  {
    List<IAppointedConcept> AppointedConcepts { get; set; }
    bool IsReverseOrder { get; set; }
  }
}
