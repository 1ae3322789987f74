using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Единица измерения со всеми данными; числовые значения переданы текстом
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AllMeasureUnit))]
public interface IAllMeasureUnit : IHaveName, IHaveCode
{
    /// <summary>
    /// Полное обозначение
    /// </summary>
    string Designation { get; set; }

    /// <summary>
    /// Литературное обозначение
    /// </summary>
    string LiteralDesignation { get; set; }

    /// <summary>
    /// Международное литературное обозначение
    /// </summary>
    string InternationalLiteralDesignation { get; set; }

    /// <summary>
    /// Код ОКЕИ
    /// </summary>
    string? CodeOkei { get; set; }

    /// <summary>
    /// Условное обозначение ОКЕИ
    /// </summary>
    string? InternationalDesignationOkei { get; set; }

    /// <summary>
    /// Коэффициент масштабирования относительно эквивалентной единицы измерения в СИ
    /// </summary>
    string FromBasicFactor { get; set; }

    /// <summary>
    /// Смещение от значения в эквивалентной единице измерения в СИ
    /// </summary>
    string FromBasicOffset { get; set; }

    /// <summary>
    /// Единица измерения основная
    /// </summary>
    bool IsBasic { get; set; }
}
