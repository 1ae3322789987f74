using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Журнал транзакций
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITransactionRecordsGroup : ITimedRecordsGroup, IDeleteableApiObject
    {

        #region IModelCollection<ITransactionRecordsGroup> TransactionRecordsGroups

        /// <summary>
        /// Коллекция вложенных транзакций
        /// </summary>
        IModelCollection<ITransactionRecordsGroup> TransactionRecordsGroups { get; }

        #endregion

        #region string Name

        /// <summary>Возвращает название транзакции</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string Name { get; }

        #endregion

        #region TransactionRecordsGroupResult TransactionResult

        /// <summary>
        /// Возвращает результат выполнения транзакции
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        TransactionRecordsGroupResult TransactionResult { get; }

        #endregion

        #region IUser User

        /// <summary>
        /// Возвращает пользователя, в чьей сессии была выполнена транзакция
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IUser User { get; }

        #endregion

        #region TransactionRecordsGroupResult Result

        /// <summary>
        /// Возвращает результат выполнения транзакции
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        TransactionRecordsGroupResult Result { get; }

        #endregion

        #region ITransactionRecordsGroup WrapperTransactionRecordsGroup (не требует реализации)
        /// <summary>
        /// Возвращает журнал транзакций с использованием обертки
        /// </summary>
        EventLogRecords.Extensions.Model.ITransactionRecordsGroup WrapperTransactionRecordsGroup { get; }
        #endregion
    }
}
