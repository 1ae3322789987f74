/*
 * Request body for a comparing condition tied to a property value: the definition and the property
 * value by identifier reference, plus a flag for whether the condition is enabled.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ComparingConditionForPropValueRequest))]
  public interface IComparingConditionForPropValueRequest : IWebApiRequest
  {
    IIdentifiableObject ComparingConditionDefinition { get; set; }
    bool IsEnabled { get; set; }
    IIdentifiableObject PropertyValue { get; set; }
  }
}
