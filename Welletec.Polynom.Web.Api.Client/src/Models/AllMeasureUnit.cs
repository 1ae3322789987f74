using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Единица измерения со всеми данными; числовые значения переданы текстом
/// </summary>
public class AllMeasureUnit : IAllMeasureUnit
{
    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Базовый код
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// Полное обозначение
    /// </summary>
    public string Designation { get; set; } = string.Empty;

    /// <summary>
    /// Литературное обозначение
    /// </summary>
    public string LiteralDesignation { get; set; } = string.Empty;

    /// <summary>
    /// Международное литературное обозначение
    /// </summary>
    public string InternationalLiteralDesignation { get; set; } = string.Empty;

    /// <summary>
    /// Код ОКЕИ
    /// </summary>
    public string? CodeOkei { get; set; }

    /// <summary>
    /// Условное обозначение ОКЕИ
    /// </summary>
    public string? InternationalDesignationOkei { get; set; }

    /// <summary>
    /// Коэффициент масштабирования относительно эквивалентной единицы измерения в СИ
    /// </summary>
    public string FromBasicFactor { get; set; } = string.Empty;

    /// <summary>
    /// Смещение от значения в эквивалентной единице измерения в СИ
    /// </summary>
    public string FromBasicOffset { get; set; } = string.Empty;

    /// <summary>
    /// Единица измерения основная
    /// </summary>
    public bool IsBasic { get; set; }
}
