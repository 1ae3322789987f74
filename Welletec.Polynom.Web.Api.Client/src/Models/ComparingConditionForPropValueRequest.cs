using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса условия сравнения значения свойства
/// </summary>
public class ComparingConditionForPropValueRequest : WebApiRequest, IComparingConditionForPropValueRequest
{
    /// <summary>
    /// Определение условия сравнения
    /// </summary>
    public IIdentifiableObject ComparingConditionDefinition { get; set; }

    /// <summary>
    /// Признак, что условие разрешает искать объекты системы при включении в отношение совместимости простого свойства.
    /// True - объекты системы будут отобраны сразу при включении определения в отношение совместимости простого свойства.
    /// False - объекты системы будут отобраны после определения значения всех обязательных(с признаком IsMandatory = true) определений для данного определения совместимости простого свойства.
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Значение свойства, с котором выполняется сравнение cравнивание с заданным в условии сравнения базовым значением
    /// </summary>
    public IIdentifiableObject? PropertyValue { get; set; }
}
