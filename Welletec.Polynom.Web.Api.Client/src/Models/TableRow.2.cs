using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Строка таблицы
/// </summary>
public class TableRow : ClassificationAccessRight, ITableRow
{
    /// <summary>
    /// Права доступа к строке
    /// </summary>
    public new AccessRights AccessRight { get; set; } = AccessRights.Read;

    /// <summary>
    /// Колонки таблицы
    /// </summary>
    public List<ITableCell> Cells { get; set; } = new();

    /// <summary>
    /// Владелец строки
    /// </summary>
    public IClassificationObject? Owner { get; set; }
}
