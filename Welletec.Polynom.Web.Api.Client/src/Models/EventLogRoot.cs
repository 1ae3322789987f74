using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Базовый объект журнала событий.
    /// </summary>
    public class EventLogRoot : AccessControlObject, IEventLogRoot
    {
        /// <summary>
        /// Время хранения событий в базе данных [дни].
        /// </summary>
        public int AutoClearHistoryStorageTimeInDays { get; set; }

        /// <summary>
        /// Признак "Включена ли автоматическая очистка журнала событий измненений в базе данных"
        /// </summary>
        public bool IsAutoClearEnabled { get; set; }

        /// <summary>
        /// Признак, "Включена ли запись событий измненений в данной настройке"
        /// </summary>
        public bool IsLoggingEnabled { get; set; }

        /// <summary>
        /// Признак, "Включена ли запись событий измненений в глобальной настройке"
        /// </summary>
        public bool IsLoggingEnabledGlobal { get; set; }
    }
}
