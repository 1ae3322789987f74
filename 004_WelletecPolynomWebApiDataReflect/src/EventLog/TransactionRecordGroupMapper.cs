using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    /// <summary>
    /// Maps a transaction record group on top of the base timed group fields.
    /// </summary>
    public static class TransactionRecordGroupMapper
    {
        public static void Map(this ITransactionRecordsGroup dest, Welletec.Polynom.Api.ITransactionRecordsGroup? source)
        {
            if (source is null)
                return;

            // The base fields are mapped first, then the icon, access and transaction fields.
            TimedRecordsGroupMapper.Map(dest, source);
            HaveIconMapper.Map(dest, source);
            dest.Map((IHaveWriteAccess)source);
            dest.Name = source.Name;
            dest.User = source.User.ToUser();
            // TransactionResult and Result are separate fields and both are copied.
            dest.TransactionResult = source.TransactionResult;
            dest.Result = source.Result;
        }

        /// <summary>
        /// Never returns null; a null source yields an empty group.
        /// </summary>
        public static ITransactionRecordsGroup? ToTransactionRecordsGroup(this Welletec.Polynom.Api.ITransactionRecordsGroup? source)
        {
            var dest = new TransactionRecordsGroup();
            dest.Map(source);
            return dest;
        }
    }
}
