using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Представление условия сравнения применительно к одному значению свойства
/// </summary>
public class ComparingConditionForPropValue : ComparingCondition, IComparingConditionForPropValue
{
    /// <summary>
    /// Значение свойства, с котором выполняется сравнение cравнивание с заданным в условии сравнения базовым значением
    /// </summary>
    public IIdentifiableObject? PropertyValue { get; set; }

    /// <summary>
    /// Признак прав доступа к объекту
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
