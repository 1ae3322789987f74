using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Фильтр таблицы
/// </summary>
public class TableFilter : ITableFilter
{
    /// <summary>
    /// Идентификатор моделируемого объекта
    /// </summary>
    public int ObjectId { get; set; }

    /// <summary>
    /// Код свойства/колонки таблицы
    /// </summary>
    public string PropertyCode { get; set; } = string.Empty;
}
