/*
 * A comparing condition: its definition, the definition end it belongs to, and the property
 * definition with items that it compares.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ComparingCondition))]
  public interface IComparingCondition : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, INamedObject, IHaveName
  {
    IComparingConditionDefinition ComparingConditionDefinition { get; set; }
    IComparingConditionDefinitionEnd ComparingConditionDefinitionEnd { get; set; }
    /// <summary>
    /// Both flags are plain booleans, so each always carries a value, unlike the nullable flags on
    /// appointed concepts.
    /// </summary>
    bool IsEnabled { get; set; }
    bool IsMandatory { get; set; }
    IPropertyDefinitionWithItems PropertyDefinition { get; set; }
  }
}
