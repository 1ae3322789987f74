using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Цветовое значение
/// </summary>
public class ColorPropertyValue : PropertyValue, IColorPropertyValue
{
    /// <summary>
    /// Цветовое значение, представленное в формате ARGB
    /// </summary>
    public IColorValue? Value { get; set; }
}
