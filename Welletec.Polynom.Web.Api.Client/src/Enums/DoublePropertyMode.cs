namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Вариант настройки вещественного свойства.
/// </summary>
public enum DoublePropertyMode
{
    /// <summary>
    /// Простое значение.
    /// </summary>
    Simple = 0,

    /// <summary>
    /// Диапазон.
    /// </summary>
    Range = 1,

    /// <summary>
    /// Значение с допуском.
    /// </summary>
    Tolerance = 2,

    /// <summary>
    /// Номер в диапазоне.
    /// </summary>
    NumberInRange = 3
}
