using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Единицы измерения, на которые ссылаются данные
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AbleMeasureEntities))]
public interface IAbleMeasureEntities
{
    List<IMeasureEntity> Entities { get; set; }

    /// <summary>
    /// Добавляет физический параметр
    /// </summary>
    void Add(IMeasureEntity entity);
}
