using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Формула таблицы
/// </summary>
public class TablePropertyRowFormula : ITablePropertyRowFormula
{
    /// <summary>
    /// Номер колонки
    /// </summary>
    public int ColumnNumber { get; set; }

    /// <summary>
    /// Формула
    /// </summary>
    public IIdentifiableObject? Formula { get; set; }

    /// <summary>
    /// Номер строки
    /// </summary>
    public int RowNumber { get; set; }
}
