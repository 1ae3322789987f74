using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Результат применения фильтра к таблице
/// </summary>
public class TableFilterResult : PropertyOwnerContainer, ITableFilterResult
{
    /// <summary>
    /// Абсолютный код таблицы
    /// </summary>
    public string TableAbsoluteCode { get; set; } = string.Empty;

    /// <summary>
    /// Возможные значения колонки
    /// </summary>
    public Dictionary<string, List<IIdentifiableObject>> ColumnValues { get; set; } = new();
}
