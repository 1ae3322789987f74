using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Физический параметр со всеми единицами измерения
/// </summary>
public class AllMeasureEntity : NamedObject, IAllMeasureEntity
{
    /// <summary>
    /// Базовый код
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// Код единицы СИ для данного параметра
    /// </summary>
    public string? BasicUnitCode { get; set; }

    /// <summary>
    /// Единицы измерения
    /// </summary>
    public List<IAllMeasureUnit> Units { get; set; } = new();
}
