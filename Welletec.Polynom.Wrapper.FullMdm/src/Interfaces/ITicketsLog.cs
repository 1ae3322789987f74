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
    /// Журнал выполненных заявок
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITicketsLog : IApiObject
    {
        #region IApiObject Owner

        /// <summary>Возвращает владельца заявки (заявкодержателя)</summary>
        [MetaMemberType(MemberTypes.Role)]
        IApiObject Owner { get; }

        #endregion

        #region IModelCollection<ITicketsLogRecord> CompletedTicketRecords

        /// <summary>Возвращает коллекцию записей журнала выполненных заявок</summary>
        IModelCollection<ITicketsLogRecord> CompletedTicketRecords { get; }

        #endregion

        #region ITicketsLog WrapperTicketsLog (не требует реализации)
        /// <summary>
        /// Возвращает журнал выполненных заявок с использованием обертки
        /// </summary>
        Tickets.Extensions.Model.TicketsLogs.ITicketsLog WrapperTicketsLog { get; }
        #endregion
    }
}
