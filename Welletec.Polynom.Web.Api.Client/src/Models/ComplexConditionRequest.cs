using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса условия совместимости
/// </summary>
public class ComplexConditionRequest : WebApiRequest, IComplexConditionRequest
{
    /// <summary>
    /// Перечень вложенных составных условий совместимости
    /// </summary>
    public List<IComplexConditionRequest>? ComplexConditions { get; set; }

    /// <summary>
    /// Перечень условий совместимости установленного типа
    /// </summary>
    public List<ICompatibilityConditionForElementRequest>? ElementConditions { get; set; }

    /// <summary>
    /// Установить признак активности справочника
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    /// Тип определения перечня простых условий совместимости - пересечение(True) или объединение(False)
    /// </summary>
    public IntersectionType IntersectionType { get; set; }

    /// <summary>
    /// Перечень условий совместимости простого значения свойства
    /// </summary>
    public List<ICompatibilityConditionForPropValueRequest>? PropValueConditions { get; set; }

    /// <summary>
    /// Перечень простых условий совместимости из базовой классификации
    /// </summary>
    public List<ISimpleConditionRequest>? SimpleConditions { get; set; }
}
