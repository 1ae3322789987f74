using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Представляет условие совместимости элемента классификации для объектов системы или документов, содержащее перечень условий совместимости простого свойства
/// </summary>
public class CompatibilityConditionForElement : CompatibilityCondition, ICompatibilityConditionForElement
{
    /// <summary>
    /// Элемент классификации, к которому применяется условие
    /// </summary>
    public INamedObject? Element { get; set; }

    /// <summary>
    /// Определения условий сравнения, которые необходимо использовать при сравнении путем включения их определений в EnabledComparingConditionDefinitions.
    /// </summary>
    public List<IIdentifiableObject> EnabledComparingConditionDefinitions { get; set; } = new();
}
