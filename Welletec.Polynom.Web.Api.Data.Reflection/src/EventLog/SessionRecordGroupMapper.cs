/*
 * Maps a wrapper session group to the client ISessionRecordsGroup. TimedRecordsGroupMapper first
 * supplies identity, write access and the opening and closing times shared with transaction
 * groups. This mapper then adds the icon, machine and module names, the session result and the
 * user. ToSessionRecordGroup returns a new SessionRecordsGroup, left empty for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using ISessionRecordsGroup = Welletec.Polynom.Web.Api.Client.Interfaces.ISessionRecordsGroup;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    public static class SessionRecordGroupMapper
    {
        public static void Map(this ISessionRecordsGroup dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISessionRecordsGroup? source)
        {
            if (source is null)
                return;

            TimedRecordsGroupMapper.Map(dest, source);
            HaveIconMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.MachineName = source.MachineName;
            dest.ModuleName = source.ModuleName;
            // The result is cast by numeric value, so the wrapper and client result enums must
            // keep matching numbers.
            dest.SessionResult = (SessionRecordsGroupResult)source.SessionResult;
            dest.User = source.User.ToUser();
        }

        public static ISessionRecordsGroup? ToSessionRecordGroup(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISessionRecordsGroup? source)
        {
            var dest = new SessionRecordsGroup();
            dest.Map(source);
            return dest;
        }
    }
}
