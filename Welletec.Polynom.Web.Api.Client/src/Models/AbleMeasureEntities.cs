using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Единицы измерения, на которые ссылаются данные
/// </summary>
public class AbleMeasureEntities : IAbleMeasureEntities
{
    public List<IMeasureEntity> Entities { get; set; } = new();

    public void Add(IMeasureEntity entity) => Entities.Add(entity);
}
