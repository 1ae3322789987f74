using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Временная (транзакционная или нет) категория записей
/// </summary>
public class TimedRecordsGroup : IdentifiableObject, ITimedRecordsGroup
{
    /// <summary>
    /// Дата и время закрытия
    /// </summary>
    public DateTime ClosingDateTime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Дата и время открытия
    /// </summary>
    public DateTime OpeningDateTime { get; set; } = DateTime.MinValue;

    /// <inheritdoc/>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
