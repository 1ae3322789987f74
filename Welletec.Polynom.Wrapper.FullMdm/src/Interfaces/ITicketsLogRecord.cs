using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Запись журнала (событий) о заявках
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITicketsLogRecord : IApiObject
    {
        #region ITicket Ticket

        /// <summary>Возвращает заявку, к которой относится запись</summary>
        [MetaMemberType(MemberTypes.Role)]
        ITicket Ticket { get; }

        #endregion

        #region ITicketsLog Log

        /// <summary>Возвращает журнал (список записей), в котором находится данная запись</summary>
        [MetaMemberType(MemberTypes.Role)]
        ITicketsLog Log { get; }

        #endregion

        #region string TicketName

        /// <summary>Возвращает имя заявки</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string TicketName { get; }

        #endregion

        #region string TicketNumber

        /// <summary>Возвращает номер заявки</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        string TicketNumber { get; }

        #endregion

        #region DateTime TicketDateOfCompletion

        /// <summary>Возвращает дату выполнения заявки</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        DateTime TicketDateOfCompletion { get; }

        #endregion

        #region ITicketsLogRecord WrapperTicketsLogRecord (не требует реализации)
        /// <summary>
        /// Возвращает запись журнала (событий) о заявках с использованием обертки
        /// </summary>
        Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord WrapperTicketsLogRecord { get; }
        #endregion
    }
}
