using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса условия совместимости значения свойства
/// </summary>
public class CompatibilityConditionForElementRequest : WebApiRequest, ICompatibilityConditionForElementRequest
{
    /// <summary>
    /// Элемент классификации
    /// </summary>
    public IIdentifiableObject? Element { get; set; }

    /// <summary>
    /// Установить признак активности справочника
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    /// Идентификатор определения терминала определения связи
    /// </summary>
    public IIdentifiableObject LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Определения условий сравнения, которые необходимо использовать при сравнении путем включения их определений в EnabledComparingConditionDefinitions
    /// </summary>
    public List<IIdentifiableObject> EnabledComparingConditionDefinitions { get; set; } = new();
}
