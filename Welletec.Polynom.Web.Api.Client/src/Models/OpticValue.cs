using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Six plain doubles, all 0 on a new instance; no range is checked here, so callers supply the
/// scale the service expects.
/// </summary>
public class OpticValue : IOpticValue
{
    /// <summary>
    /// Цвет фоновой подсветки поверхности объекта
    /// </summary>
    public double Ambient { get; set; }

    /// <summary>
    /// Цвет, свет которого поверхность объекта рассеивает во всех направлениях
    /// </summary>
    public double Diffuse { get; set; }

    /// <summary>
    /// Цвет объекта, который определен эмиссионным светом
    /// </summary>
    public double Emission { get; set; }

    /// <summary>
    /// Светимость
    /// </summary>
    public double Shininess { get; set; }

    /// <summary>
    /// Отражающая способность
    /// </summary>
    public double Specularity { get; set; }

    /// <summary>
    /// Прозрачность
    /// </summary>
    public double Transparency {get; set; }
}
