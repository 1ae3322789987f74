/*
 * A compatibility condition built from lists of element, property-value and simple conditions,
 * plus nested complex conditions. IntersectionType joins these parts.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Составное условие совместимости
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ComplexCondition))]
public interface IComplexCondition : ICondition
{
    List<IComplexCondition> ComplexConditions { get; set; }
    List<ICompatibilityConditionForElement> ElementConditions { get; set; }
    /// <summary>
    /// And is 0, so an unset value joins the parts with And.
    /// </summary>
    IntersectionType IntersectionType { get; set; }
    List<ICompatibilityConditionForPropValue> PropValueConditions { get; set; }
    List<ISimpleCondition> SimpleConditions { get; set; }
}
