using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса условия совместимости значения свойства
/// </summary>
public class CompatibilityConditionForPropValueRequest : WebApiRequest, ICompatibilityConditionForPropValueRequest
{
    /// <summary>
    /// Установить признак активности справочника
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    /// Идентификатор определения терминала определения связи
    /// </summary>
    public IIdentifiableObject LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Условия сравнения. При отсутствии хотя бы одного определения соответствующее условие сравнения создается.
    /// </summary>
    public List<IComparingConditionForPropValueRequest> ComparingConditions { get; set; } = new();
}
