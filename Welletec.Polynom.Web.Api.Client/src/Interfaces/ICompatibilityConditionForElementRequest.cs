/*
 * Request for a compatibility condition on an element: the element and link definition end by
 * reference, an enabled flag, and the comparing condition definitions to enable.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CompatibilityConditionForElementRequest))]
  public interface ICompatibilityConditionForElementRequest : IWebApiRequest
  {
    IIdentifiableObject Element { get; set; }
    bool Enabled { get; set; }
    List<IIdentifiableObject> EnabledComparingConditionDefinitions { get; set; }
    IIdentifiableObject LinkDefinitionEnd { get; set; }
  }
}
