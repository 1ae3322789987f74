/*
 * Holds one table cell as two nullable references: the column it sits in and the property value it
 * shows.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class TableCell : AccessControlObject, ITableCell
{
    /// <summary>
    /// Колонка
    /// </summary>
    public IIdentifiableObject? Column { get; set; }

    /// <summary>
    /// Значение свойства
    /// </summary>
    public IIdentifiableObject? PropertyValue { get; set; }
}
