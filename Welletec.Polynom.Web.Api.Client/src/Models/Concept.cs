using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Базовый класс увязки и фильтра дерева
/// </summary>
public class Concept : ContractBase, IConcept
{
    /// <summary>
    /// Перечень включенных определений свойств
    /// </summary>
    public IAblePropertyDefinitions? Definitions { get; set; }

    /// <summary>
    /// Перечень источников данных для параметров включения свойств в связи
    /// </summary>
    public List<IConceptPropertySource> ConceptPropertySources { get; set; } = new();

    /// <summary>
    /// Перечень включенных единиц измерения
    /// </summary>
    public IAbleMeasureEntities? MeasureEntities { get; set; }

    /// <summary>
    /// Перечень включенных единиц измерения в связи для размерностей
    /// </summary>
    public IAbleMeasureUnits? MeasureUnits { get; set; }

    /// <summary>
    /// Родительский базовый класс
    /// </summary>
    public IIdentifiableObject? SuperConcept { get; set; }

    /// <summary>
    /// Перечень включенных значений свойств
    /// </summary>
    public IAblePropertyValues? Values { get; set; }
}
