/*
 * Request that sets a boolean property value on the identified object; the nullable value lets
 * null be sent as distinct from false.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(BooleanPropertyValueRequest))]
  public interface IBooleanPropertyValueRequest : IIdentifierRequest, IIdentifiableObject, IWebApiRequest
  {
    bool? Value { get; set; }
  }
}
