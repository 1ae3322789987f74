using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    /// <summary>
    /// Maps the root of the event log with its logging and auto clear settings.
    /// </summary>
    public static class EventLogRootMapper
    {
        public static void Map(this IEventLogRoot dest, Welletec.Polynom.Api.IEventLogRoot? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            dest.Map((IHaveWriteAccess)source);
            // The retention period is copied in days; no unit conversion is done here.
            dest.AutoClearHistoryStorageTimeInDays = source.AutoClearHistoryStorageTimeInDays;
            dest.IsAutoClearEnabled = source.IsAutoClearEnabled;
            dest.IsLoggingEnabled = source.IsLoggingEnabled;
            // The global switch is copied apart from the local one; how the two combine is not
            // decided here.
            dest.IsLoggingEnabledGlobal = source.IsLoggingEnabledGlobal;
        }

        /// <summary>
        /// Never returns null; a null source yields an empty EventLogRoot.
        /// </summary>
        public static IEventLogRoot? ToEventLogRoot(this Welletec.Polynom.Api.IEventLogRoot? source)
        {
            var dest = new EventLogRoot();
            dest.Map(source);
            return dest;
        }
    }
}
