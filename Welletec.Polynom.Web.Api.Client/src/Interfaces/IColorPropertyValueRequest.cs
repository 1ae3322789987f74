/*
 * Request that sets a color property value on the identified object, with the color carried as a
 * color value object made of four byte members.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ColorPropertyValueRequest))]
  public interface IColorPropertyValueRequest : IIdentifierRequest, IIdentifiableObject, IWebApiRequest
  {
    IColorValue Value { get; set; }
  }
}
