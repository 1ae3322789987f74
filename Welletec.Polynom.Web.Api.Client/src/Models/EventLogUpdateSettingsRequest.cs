using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос обновления настроек журнала событий
/// </summary>
public class EventLogUpdateSettingsRequest : WebApiRequest, IEventLogUpdateSettingsRequest
{
    /// <summary>
    /// Количество дней хранения записей о событиях; не задано - не меняется
    /// </summary>
    public int? AutoClearHistoryStorageTimeInDays { get; set; }

    /// <summary>
    /// Включена ли автоматическая очистка журнала событий; не задано - не меняется
    /// </summary>
    public bool? IsAutoClearEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий в данной настройке; не задано - не меняется
    /// </summary>
    public bool? IsLoggingEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий глобально; не задано - не меняется
    /// </summary>
    public bool? IsLoggingEnabledGlobal { get; set; }
}
