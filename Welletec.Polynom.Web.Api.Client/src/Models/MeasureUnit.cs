using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Ед. измерения
/// </summary>
public class MeasureUnit : NamedObject, IMeasureUnit
{
    #region Properties

    /// <summary>
    /// Факор преобразования в основную единицу измерения
    /// </summary>
    public double FromBasicFactor { get; set; }

    /// <summary>
    /// Смещение преобразования в основную единицу измерения
    /// </summary>
    public double FromBasicOffset { get; set; }

    /// <summary>
    /// Является ли единица измерения основной
    /// </summary>
    public bool IsBasic { get; set; }

    /// <inheritdoc/>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// Код единицы измерения по ОКЕИ
    /// </summary>
    public string CodeOkei { get; set; } = string.Empty;

    /// <summary>
    /// Обозначение
    /// </summary>
    public string Designation { get; set; } = string.Empty;

    /// <inheritdoc/>
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Международное обозначение по ОКЕИ
    /// </summary>
    public string InternationalDesignationOkei { get; set; } = string.Empty;

    /// <summary>
    /// Международное буквенное обозначение
    /// </summary>
    public string InternationalLiteralDesignation { get; set; } = string.Empty;

    /// <summary>
    /// Буквенное обозначение
    /// </summary>
    public string LiteralDesignation { get; set; } = string.Empty;

    /// <inheritdoc/>
    public new Guid Uid { get; set; } = Guid.Empty;

    /// <summary>
    /// Величина
    /// </summary>
    public IIdentifiableObject MeasureEntity { get; set; }

    /// <inheritdoc/>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    #endregion Properties
}
