using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    /// <summary>
    /// Maps the base record group fields: identity, write access and time range.
    /// </summary>
    public static class TimedRecordsGroupMapper
    {
        public static void Map(this ITimedRecordsGroup dest, Welletec.Polynom.Api.ITimedRecordsGroup? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            dest.Map((IHaveWriteAccess)source);
            dest.OpeningDateTime = source.OpeningDateTime;
            // The closing time is copied as is, whether or not the group is still open.
            dest.ClosingDateTime = source.ClosingDateTime;
        }

        /// <summary>
        /// Returns the concrete type, not the interface, and never null; a null source yields an
        /// empty group.
        /// </summary>
        public static TimedRecordsGroup ToTimedRecordsGroup(this Welletec.Polynom.Api.ITimedRecordsGroup? source)
        {
            var dest = new TimedRecordsGroup();
            dest.Map(source);
            return dest;
        }
    }
}
