using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Все физические параметры с единицами измерения
/// </summary>
public class AllMeasurement
{
    /// <summary>
    /// Физические параметры
    /// </summary>
    public List<IAllMeasureEntity> Entities { get; set; } = new();
}
