using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Единицы измерения, на которые ссылаются данные
/// </summary>
public class AbleMeasureUnits : IAbleMeasureUnits
{
    public List<IMeasureUnit> Units { get; set; } = new();

    public void Add(IMeasureUnit unit) => Units.Add(unit);
}
