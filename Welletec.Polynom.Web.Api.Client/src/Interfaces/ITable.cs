using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Таблица
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Table))]
public interface ITable : IPaginated, IPropertyOwnerContainer, IAccessControlObject
{
    /// <summary>
    /// Колонки
    /// </summary>
    List<ITableColumn> Columns { get; set; }

    /// <summary>
    /// Строки
    /// </summary>
    List<ITableRow> Rows { get; set; }
}
