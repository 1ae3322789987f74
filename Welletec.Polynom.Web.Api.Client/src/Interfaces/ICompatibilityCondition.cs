/*
 * A compatibility condition scoped to a property owner, holding a link definition end and its list
 * of comparing conditions.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CompatibilityCondition))]
  public interface ICompatibilityCondition : ICondition, IHaveId, IPropertyOwnerScope, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
  {
    List<IComparingCondition> ComparingConditions { get; set; }
    ILinkDefinitionEnd LinkDefinitionEnd { get; set; }
  }
}
