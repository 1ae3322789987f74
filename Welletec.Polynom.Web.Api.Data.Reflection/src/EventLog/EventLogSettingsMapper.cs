/*
 * Fills the client EventLogSettings model from the same wrapper IEventLogRoot that
 * EventLogRootMapper reads, so both client models carry the same identity, write-access, logging
 * and auto-clear fields.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    public static class EventLogSettingsMapper
    {
        public static void Map(this IEventLogSettings dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventLogRoot? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.IsLoggingEnabled = source.IsLoggingEnabled;
            dest.IsLoggingEnabledGlobal = source.IsLoggingEnabledGlobal;
            dest.IsAutoClearEnabled = source.IsAutoClearEnabled;
            dest.AutoClearHistoryStorageTimeInDays = source.AutoClearHistoryStorageTimeInDays;
        }

        /// <summary>
        /// Always returns a new EventLogSettings. For a null source Map returns before copying, so
        /// the caller gets an object with logging flags false and zero storage days rather than
        /// null.
        /// </summary>
        public static IEventLogSettings? ToEventLogSettings(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventLogRoot? source)
        {
            var dest = new EventLogSettings();
            dest.Map(source);
            return dest;
        }
    }
}
