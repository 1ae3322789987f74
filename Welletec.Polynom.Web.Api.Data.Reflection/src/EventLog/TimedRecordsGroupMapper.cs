/*
 * Holds the mapping shared by timed record groups: identity, write access and the opening and
 * closing timestamps. SessionRecordGroupMapper and TransactionRecordGroupMapper call Map first and
 * then add their own fields.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using ITimedRecordsGroup = Welletec.Polynom.Web.Api.Client.Interfaces.ITimedRecordsGroup;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    public static class TimedRecordsGroupMapper
    {
        public static void Map(this ITimedRecordsGroup dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITimedRecordsGroup? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.OpeningDateTime = source.OpeningDateTime;
            dest.ClosingDateTime = source.ClosingDateTime;
        }

        /// <summary>
        /// Unlike the other To methods here, this returns the concrete TimedRecordsGroup type,
        /// declared non-nullable. A null source still produces a new, unfilled instance.
        /// </summary>
        public static TimedRecordsGroup ToTimedRecordsGroup(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITimedRecordsGroup? source)
        {
            var dest = new TimedRecordsGroup();
            dest.Map(source);
            return dest;
        }
    }
}
