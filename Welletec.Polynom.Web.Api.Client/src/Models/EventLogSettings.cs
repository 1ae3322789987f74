using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Настройки журнала событий
/// </summary>
public class EventLogSettings : AccessControlObject, IEventLogSettings
{
    /// <summary>
    /// Время хранения событий в базе данных [дни]
    /// </summary>
    public int AutoClearHistoryStorageTimeInDays { get; set; }

    /// <summary>
    /// Включена ли автоматическая очистка журнала событий
    /// </summary>
    public bool IsAutoClearEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий в данной настройке
    /// </summary>
    public bool IsLoggingEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий глобально
    /// </summary>
    public bool IsLoggingEnabledGlobal { get; set; }
}
