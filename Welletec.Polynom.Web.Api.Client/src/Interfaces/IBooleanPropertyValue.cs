/*
 * Boolean property value whose value is nullable, so it can be true, false or unset, alongside
 * identity and write-access contracts.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(BooleanPropertyValue))]
  public interface IBooleanPropertyValue : IPropertyValue, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveId
  {
    bool? Value { get; set; }
  }
}
