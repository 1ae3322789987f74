using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Определение условия сравнения
/// </summary>
public class ComparingConditionDefinition : NamedObject, IComparingConditionDefinition
{
    /// <summary>
    /// Уникальный код
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// Тип свойства (простое, объектное, множественное), к которому относится определение, в зависимости от типов свойства терминала
    /// </summary>
    public PropertyMixedComparisonType CurrentType { get; set; }

    /// <summary>
    /// Терминал для задания множества свойств определения
    /// </summary>
    public IComparingConditionDefinitionEnd? Destination { get; set; }

    /// <summary>
    /// Признак право доступа к объекту
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    /// <summary>
    /// Признак обязательности использования определения.
    /// Это значит, что оно должно быть отмечено в каждом отношении как обязательное при расчетах.
    /// </summary>
    public bool IsMandatory { get; set; }

    /// <summary>
    /// Определение связи, которая будет использована для формирования множества свойств
    /// </summary>
    public IIdentifiableObject? LinkDefinition { get; set; }

    /// <summary>
    /// Операция сравнения. Соответствует перечислению PropertyComparisonOperants
    /// </summary>
    public int Operation { get; set; }

    /// <summary>
    /// Опции сравнения. Соответствует перечислению PropertyComparisonOptions
    /// </summary>
    public int Options { get; set; }

    /// <summary>
    /// Терминал определения условия сравнения, задающий правило формирование множества свойств определения. По умолчанию GetThisPropertyes
    /// </summary>
    public IComparingConditionDefinitionEnd? Source { get; set; }
}
