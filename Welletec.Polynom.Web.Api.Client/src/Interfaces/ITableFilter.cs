using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Фильтр таблицы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableFilter))]
public interface ITableFilter
{
    /// <summary>
    /// Идентификатор объекта таблицы
    /// </summary>
    int ObjectId { get; set; }

    /// <summary>
    /// Код свойства
    /// </summary>
    string PropertyCode { get; set; }
}
