using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Условие совместимости одного значения простого свойства
/// </summary>
public class CompatibilityConditionForPropValue : CompatibilityCondition, ICompatibilityConditionForPropValue
{
    /// <summary>
    /// Условия сравнения. При отсутствии хотя бы одного определения соответствующее условие сравнения создается.
    /// </summary>
    public List<IComparingConditionForPropValue> ComparingConditions { get; set; } = new();
}
