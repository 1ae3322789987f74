using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Цветовое значение
/// </summary>
public class ColorValue : IColorValue
{
    /// <summary>
    /// Альфа-канал
    /// </summary>
    public byte A { get; set; }

    /// <summary>
    /// Синий
    /// </summary>
    public byte B { get; set; }

    /// <summary>
    /// Зелёный
    /// </summary>
    public byte G { get; set; }

    /// <summary>
    /// Красный
    /// </summary>
    public byte R { get; set; }
}
