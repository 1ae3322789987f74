/*
 * Maps a wrapper transaction group to the client ITransactionRecordsGroup. It first applies the
 * timed-group mapping (identity, write access, opening and closing times), then copies the icon,
 * name, user and the two result values. ToTransactionRecordsGroup returns a new
 * TransactionRecordsGroup, left unfilled when the source is null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using ITransactionRecordsGroup = Welletec.Polynom.Web.Api.Client.Interfaces.ITransactionRecordsGroup;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    public static class TransactionRecordGroupMapper
    {
        public static void Map(this ITransactionRecordsGroup dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup? source)
        {
            if (source is null)
                return;

            TimedRecordsGroupMapper.Map(dest, source);
            HaveIconMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.Name = source.Name;
            dest.User = source.User.ToUser();
            // TransactionResult and Result are both cast to TransactionRecordsGroupResult by
            // numeric value. Each source enum must therefore use the same numbers as that client
            // enum.
            dest.TransactionResult = (TransactionRecordsGroupResult)source.TransactionResult;
            dest.Result = (TransactionRecordsGroupResult)source.Result;
        }

        public static ITransactionRecordsGroup? ToTransactionRecordsGroup(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup? source)
        {
            var dest = new TransactionRecordsGroup();
            dest.Map(source);
            return dest;
        }
    }
}
