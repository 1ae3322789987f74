using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Единицы измерения, на которые ссылаются данные
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AbleMeasureUnits))]
public interface IAbleMeasureUnits
{
    List<IMeasureUnit> Units { get; set; }

    /// <summary>
    /// Добавляет единицу измерения
    /// </summary>
    void Add(IMeasureUnit unit);
}
