/*
 * A compatibility condition tied to a named element; it adds the element and the comparing
 * condition definitions enabled for it, the latter as identifier references.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CompatibilityConditionForElement))]
  public interface ICompatibilityConditionForElement : ICompatibilityCondition, ICondition, IHaveId, IPropertyOwnerScope, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
  {
    INamedObject Element { get; set; }
    List<IIdentifiableObject> EnabledComparingConditionDefinitions { get; set; }
  }
}
