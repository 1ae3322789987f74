using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Контейнер, содержащий ед. измерения, величины и связи с ед. измерениями
/// </summary>
public class MeasureEntityContainer : IMeasureEntityContainer
{
    /// <summary>
    /// Ед. измерения, величины и связи с ед. измерениями
    /// </summary>
    public IAbleMeasureEntities MeasureEntities { get; set; }

    /// <summary>
    /// Единицы измерений
    /// </summary>
    public IAbleMeasureUnits MeasureUnits { get; set; }
}
