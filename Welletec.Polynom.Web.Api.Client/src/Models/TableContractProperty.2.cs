using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Свойства, сопоставленные колонкам таблицы
/// </summary>
public class TableContractProperty : NamedObject, ITableContractProperty
{
    /// <inheritdoc/>
    public bool IsSelected { get; set; }

    /// <inheritdoc/>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
