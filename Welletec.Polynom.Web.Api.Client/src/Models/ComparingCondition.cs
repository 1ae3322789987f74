using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Представление условия сравнения свойств одного объекта
/// </summary>
public class ComparingCondition : NamedObject, IComparingCondition
{
    /// <summary>
    /// Определение условия сравнения
    /// </summary>
    public IComparingConditionDefinition? ComparingConditionDefinition { get; set; }

    /// <summary>
    /// Терминал определения условия сравнения, задающий правило формирование множества свойств определения. По умолчанию GetThisPropertyes.
    /// </summary>
    public IComparingConditionDefinitionEnd? ComparingConditionDefinitionEnd { get; set; }

    /// <summary>
    /// Признак, что условие разрешает искать объекты системы при включении в отношение совместимости простого свойства.
    /// True - объекты системы будут отобраны сразу при включении определения в отношение совместимости простого свойства.
    /// False - объекты системы будут отобраны после определения значения всех обязательных(с признаком IsMandatory = true) определений для данного определения совместимости простого свойства.
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Признак обязательности условия сравнения. True - условие сравнения является обязательным;
    /// False - условие сравнения не является обязательным.
    /// </summary>
    public bool IsMandatory { get; set; }

    /// <summary>
    /// определение свойства, используемое для проверки условия сравнения
    /// </summary>
    public IPropertyDefinitionWithItems? PropertyDefinition { get; set; }

    /// <summary>
    /// Признак прав доступа к объекту
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
