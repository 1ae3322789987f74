/*
 * Describes a compatibility condition as a tree. Each node has an Enabled flag, an
 * IntersectionType value, and four nullable lists of child conditions of different kinds. One of
 * those lists is ComplexConditions, which holds more nodes of this same type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Данные запроса условия совместимости
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ComplexConditionRequest))]
public interface IComplexConditionRequest : IWebApiRequest
{
    /// <summary>
    /// This list refers back to this interface, which lets conditions nest to any depth. Null and
    /// an empty list are distinct values here.
    /// </summary>
    List<IComplexConditionRequest>? ComplexConditions { get; set; }
    List<ICompatibilityConditionForElementRequest>? ElementConditions { get; set; }
    bool Enabled { get; set; }
    IntersectionType IntersectionType { get; set; }
    List<ICompatibilityConditionForPropValueRequest>? PropValueConditions { get; set; }
    List<ISimpleConditionRequest>? SimpleConditions { get; set; }
}
