/*
 * Color property value whose value is a full color value object, alongside the identity and
 * write-access contracts of a property value.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ColorPropertyValue))]
  public interface IColorPropertyValue : IPropertyValue, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveId
  {
    IColorValue Value { get; set; }
  }
}
