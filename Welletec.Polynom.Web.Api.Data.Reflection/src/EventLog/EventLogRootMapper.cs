/*
 * Copies event log root state from the wrapper's IEventLogRoot into the client-side IEventLogRoot
 * model. Identity and write access go through the shared base mappers, and then the auto-clear and
 * logging settings are copied one to one. ToEventLogRoot creates a new EventLogRoot and fills it
 * via Map, so a null source gives an object left at its defaults instead of null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IEventLogRoot = Welletec.Polynom.Web.Api.Client.Interfaces.IEventLogRoot;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    public static class EventLogRootMapper
    {
        public static void Map(this IEventLogRoot dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventLogRoot? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.AutoClearHistoryStorageTimeInDays = source.AutoClearHistoryStorageTimeInDays;
            dest.IsAutoClearEnabled = source.IsAutoClearEnabled;
            dest.IsLoggingEnabled = source.IsLoggingEnabled;
            dest.IsLoggingEnabledGlobal = source.IsLoggingEnabledGlobal;
        }

        public static IEventLogRoot? ToEventLogRoot(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventLogRoot? source)
        {
            var dest = new EventLogRoot();
            dest.Map(source);
            return dest;
        }
    }
}
