/*
 * Request that sets a binary property value on the identified object, where the binary content is
 * carried as a string rather than a byte array.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(BinaryPropertyValueRequest))]
  public interface IBinaryPropertyValueRequest : IIdentifierRequest, IIdentifiableObject, IWebApiRequest
  {
    string Value { get; set; }
  }
}
