using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Базовый класс условия совместимости
/// </summary>
public class CompatibilityCondition : Condition, ICompatibilityCondition
{
    /// <summary>
    /// Условия сравнения. При отсутствии хотя бы одного из определений из EnabledComparingConditionDefinitions соответствующее условие сравнения создается в режиме EditCommon.
    /// </summary>
    public List<IComparingCondition> ComparingConditions { get; set; } = new();

    /// <summary>
    /// Терминал определения связи
    /// </summary>
    public ILinkDefinitionEnd? LinkDefinitionEnd { get; set; }
}
