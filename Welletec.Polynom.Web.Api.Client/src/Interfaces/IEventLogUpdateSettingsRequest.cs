using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос обновления настроек журнала событий
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EventLogUpdateSettingsRequest))]
public interface IEventLogUpdateSettingsRequest : IWebApiRequest
{
    /// <summary>
    /// Количество дней хранения записей о событиях; не задано - не меняется
    /// </summary>
    int? AutoClearHistoryStorageTimeInDays { get; set; }

    /// <summary>
    /// Включена ли автоматическая очистка журнала событий; не задано - не меняется
    /// </summary>
    bool? IsAutoClearEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий в данной настройке; не задано - не меняется
    /// </summary>
    bool? IsLoggingEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий глобально; не задано - не меняется
    /// </summary>
    bool? IsLoggingEnabledGlobal { get; set; }
}
