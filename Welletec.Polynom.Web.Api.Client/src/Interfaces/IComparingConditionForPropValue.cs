/*
 * A comparing condition bound to a single property value; it adds that value as an identifier
 * reference to the comparing condition and property-value-owner contracts.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ComparingConditionForPropValue))]
  public interface IComparingConditionForPropValue : IComparingCondition, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, INamedObject, IHaveName, ISinglePropertyValueOwner, IPropertyValueOwner
  {
    IIdentifiableObject PropertyValue { get; set; }
  }
}
