using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Результат фильтрации таблицы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableFilterResult))]
public interface ITableFilterResult
{
    /// <summary>
    /// Возможные значения колонок
    /// </summary>
    Dictionary<string, List<IIdentifiableObject>> ColumnValues { get; set; }

    /// <summary>
    /// Абсолютный код владельца таблицы
    /// </summary>
    string? TableAbsoluteCode { get; set; }
}
