using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Строка таблицы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableRow))]
public interface ITableRow : IClassificationAccessRight
{
    /// <summary>
    /// Ячейки
    /// </summary>
    List<ITableCell> Cells { get; set; }

    /// <summary>
    /// Object whose property is this property.
    /// </summary>
    IClassificationObject? Owner { get; set; }
}
