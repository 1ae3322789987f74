using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Контракт таблицы
/// </summary>
public class TableContract : NamedObject, ITableContract
{
    /// <inheritdoc/>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    /// <summary>
    /// Свойства, сопоставленные колонкам таблицы
    /// </summary>
    public List<ITableContractProperty> Properties { get; set; } = new();
}
