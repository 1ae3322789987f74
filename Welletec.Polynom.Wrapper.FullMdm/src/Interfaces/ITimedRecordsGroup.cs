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
    /// Группа записей, связанных по времени
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITimedRecordsGroup : IRecordsGroup
    {

        #region DateTime OpeningDateTime

        /// <summary>
        /// Возвращает дату и время начала
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        DateTime OpeningDateTime { get; }

        #endregion

        #region DateTime ClosingDateTime

        /// <summary>
        /// Возвращает дату и время окончания
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        DateTime ClosingDateTime { get; }

        #endregion

        #region ITimedRecordsGroup WrapperTimedRecordsGroup (не требует реализации)
        /// <summary>
        /// Возвращает группу записей с использованием обертки
        /// </summary>
        EventLogRecords.Extensions.Model.ITimedRecordsGroup WrapperTimedRecordsGroup { get; }
        #endregion

        #region ITimedRecordsGroup AddTransactionRecordsGroupDirectly

        /// <summary>
        /// Создание журнала транзакций
        /// </summary>
        /// <param name="openingDateTime"> Дата и время начала </param>
        /// <param name="closingDateTime"> Дата и время окончания </param>
        /// <param name="result"> Результат выполнения </param>
        /// <returns> Созданный объект  </returns>
        /// <exception cref="ArgumentOutOfRangeException"> Не задана <paramref name="result"/> </exception>
        /// <exception cref="WrapperArgumentOutOfRangeException"> <paramref name="result"/> = <see cref="TransactionRecordsGroupResult.Unknown"/> </exception>
        ITransactionRecordsGroup AddTransactionRecordsGroupDirectly(DateTime openingDateTime,DateTime closingDateTime,TransactionRecordsGroupResult result);

        #endregion

        #region IEventRecord AddEventRecordDirectly

        /// <summary>
        /// Создание записи журнала событий
        /// </summary>
        /// <param name="message"> Текст сообщения журнала </param>
        /// <param name="dateTime"> Время записи журнала </param>
        /// <param name="loggedObject"> Объект, которого касается событие </param>
        /// <param name="type"> Тип высказывания</param>
        /// <param name="reference">Прямая ссылка на объект</param>
        /// <exception cref="ArgumentNullException"> <paramref name="message"/> = null </exception>
        /// <exception cref="ArgumentNullException"> <paramref name="loggedObject"/> = null </exception>
        /// <exception cref="ArgumentNullException"> <paramref name="reference"/> = null </exception>
        /// <exception cref="WrapperArgumentOutOfRangeException"> <paramref name="type"/> = <see cref="EventRecordType.Empty"/> </exception>
        IEventRecord AddEventRecordDirectly(string message, DateTime dateTime, IApiObject loggedObject, EventRecordType type, IReference reference);

        #endregion
    }
}
