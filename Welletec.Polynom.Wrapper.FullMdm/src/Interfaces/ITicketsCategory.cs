using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Представляет категорию заявок документооборота
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITicketsCategory : IApiObject
    {
        #region ITicketContainer WrapperCategory

        /// <summary>
        /// Возвращает контейнер для полноценной работы над заявками через обертку
        /// </summary>
        Tickets.Extensions.Model.Categories.ITicketsCategory WrapperTicketsCategory { get; }

        #endregion


        #region IModelCollection<ITicket> Tickets

        /// <summary>
        /// Заявки категории
        /// </summary>
        IModelCollection<ITicket> Tickets { get; }
        #endregion

        #region IModelCollection<ITicket> UnreadTickets

        /// <summary>
        /// Непрочитанные заявки категории
        /// </summary>
        IModelCollection<ITicket> UnreadTickets { get; }

        #endregion

        #region  CreateTableAsync

        /// <summary>
        /// Создает таблицу значений, в которой содержится список заявок категории
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        IAsyncOperation<ITable> CreateTableAsync();

        #endregion
    }
}
