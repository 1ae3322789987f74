using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Настройки журнала событий
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EventLogSettings))]
public interface IEventLogSettings : IAccessControlObject
{
    /// <summary>
    /// Время хранения событий в базе данных [дни]
    /// </summary>
    int AutoClearHistoryStorageTimeInDays { get; set; }

    /// <summary>
    /// Включена ли автоматическая очистка журнала событий
    /// </summary>
    bool IsAutoClearEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий в данной настройке
    /// </summary>
    bool IsLoggingEnabled { get; set; }

    /// <summary>
    /// Включена ли запись событий глобально
    /// </summary>
    bool IsLoggingEnabledGlobal { get; set; }
}
