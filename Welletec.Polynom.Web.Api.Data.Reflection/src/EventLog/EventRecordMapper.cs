/*
 * Translates a wrapper event record into the client IEventRecord. Base mappers copy identity, icon
 * and write access, and then the message, time, type and result are copied. The related logged
 * object, reference and user are converted by their own mappers. ToEventRecord wraps this in a new
 * EventRecord and returns an unfilled one for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using IEventRecord = Welletec.Polynom.Web.Api.Client.Interfaces.IEventRecord;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    public static class EventRecordMapper
    {
        public static void Map(this IEventRecord dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveIconMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.Message = source.Message;
            // This is a numeric enum cast, so the wrapper and client values must share the same
            // underlying numbers. An unmatched number is kept as an undefined enum value rather
            // than rejected.
            dest.Type = (EventRecordTypes)source.Type;
            dest.DateTime = source.DateTime;
            dest.LoggedObject = source.LoggedObject.ToLoggedObject();
            // ToLoggedObject never returns null, so a missing reference still yields an empty
            // LoggedObject. Its icon code stays zero, because the default icon is applied only for
            // a non-null source.
            dest.Reference = source.Reference.ToLoggedObject();
            dest.User = source.User.ToUser();
            dest.Result = (TransactionRecordsGroupResult)source.Result;
        }

        public static IEventRecord? ToEventRecord(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord? source)
        {
            var dest = new EventRecord();
            dest.Map(source);
            return dest;
        }
    }
}
