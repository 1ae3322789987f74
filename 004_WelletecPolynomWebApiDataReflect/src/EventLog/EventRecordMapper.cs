using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    /// <summary>
    /// Maps one event log record with the logged object, reference and user.
    /// </summary>
    public static class EventRecordMapper
    {
        public static void Map(this IEventRecord dest, Welletec.Polynom.Api.IEventRecord? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            HaveIconMapper.Map(dest, source);
            dest.Map((IHaveWriteAccess)source);
            dest.Message = source.Message;
            dest.Type = source.Type;
            dest.DateTime = source.DateTime;
            // LoggedObject and Reference go through the same converter, so both get the fallback
            // icon when theirs is zero.
            dest.LoggedObject = source.LoggedObject.ToLoggedObject();
            dest.Reference = source.Reference.ToLoggedObject();
            // User is converted in full rather than reduced to a reference.
            dest.User = source.User.ToUser();
            dest.Result = source.Result;
        }

        /// <summary>
        /// Never returns null; a null source yields an empty EventRecord.
        /// </summary>
        public static IEventRecord? ToEventRecord(this Welletec.Polynom.Api.IEventRecord? source)
        {
            var dest = new EventRecord();
            dest.Map(source);
            return dest;
        }
    }
}
