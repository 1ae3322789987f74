using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Составное условие совместимости
/// </summary>
public class ComplexCondition : Condition, IComplexCondition
{
    /// <summary>
    /// Перечень вложенных составных условий совместимости
    /// </summary>
    public List<IComplexCondition> ComplexConditions { get; set; }

    /// <summary>
    /// Перечень условий совместимости установленного типа
    /// </summary>
    public List<ICompatibilityConditionForElement> ElementConditions { get; set; }

    /// <summary>
    /// Тип определения перечня простых условий совместимости - пересечение(True) или объединение(False)
    /// </summary>
    public IntersectionType IntersectionType { get; set; }

    /// <summary>
    /// Перечень условий совместимости простого значения свойства
    /// </summary>
    public List<ICompatibilityConditionForPropValue> PropValueConditions { get; set; }

    /// <summary>
    /// Перечень простых условий совместимости из базовой классификации
    /// </summary>
    public List<ISimpleCondition> SimpleConditions { get; set; }
}
