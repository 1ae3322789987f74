namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Представление значения свойства
/// </summary>
public class OpticValue : IOpticValue
{
    /// <summary>
    /// Фоновый цвет
    /// </summary>
    public double Ambient { get; set; }

    /// <summary>
    /// Диффузный цвет
    /// </summary>
    public double Diffuse { get; set; }

    /// <summary>
    /// Цвет, который будет излучать объект
    /// </summary>
    public double Emission { get; set; }

    /// <summary>
    /// Размер отраженного пятна
    /// </summary>
    public double Shininess { get; set; }

    /// <summary>
    /// Отраженный цвет
    /// </summary>
    public double Specularity { get; set; }

    /// <summary>
    /// Прозрачность
    /// </summary>
    public double Transparency { get; set; }
}
