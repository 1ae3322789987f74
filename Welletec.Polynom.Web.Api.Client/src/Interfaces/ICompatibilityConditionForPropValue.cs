/*
 * A compatibility condition for a single property value. It declares its own ComparingConditions
 * list of property-value conditions beside the inherited list of plain comparing conditions, so an
 * implementation must supply both members.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CompatibilityConditionForPropValue))]
  public interface ICompatibilityConditionForPropValue : ICompatibilityCondition, ICondition, IHaveId, IPropertyOwnerScope, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, ISinglePropertyValueOwner, IPropertyValueOwner
  {
    List<IComparingConditionForPropValue> ComparingConditions { get; set; }
  }
}
