using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Request carrying a value for one cell, addressed by integer column and row numbers rather than
/// by objects.
/// </summary>
public class TableCellValueRequest : WebApiRequest, ITableCellValueRequest
{
    /// <summary>
    /// Колонка
    /// </summary>
    public int Column { get; set; }

    /// <summary>
    /// Строка
    /// </summary>
    public int Row { get; set; }

    /// <summary>
    /// Значение свойства
    /// </summary>
    public IIdentifiableObject? Value { get; set; }
}
