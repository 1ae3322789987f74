using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Менеджер заявок
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITicketsManager : INumeratorOwner
    {

        #region IModelCollection<ITicket> AllTickets (obsolete)
        /// <summary>
        ///  Возвращает все заявки
        /// </summary>
        [Obsolete("Became obsolete in version 24")]
        IModelCollection<ITicket> AllTickets { get; }
        #endregion

        #region IModelCollection<ITicket> MyRelatedTickets (obsolete)
        /// <summary>
        /// Возвращает свои заявки
        /// </summary>
        [Obsolete("Became obsolete in version 24")]
        IModelCollection<ITicket> MyRelatedTickets { get; }
        #endregion

        #region IModelCollection<ITicket> MyInactiveTickets (obsolete)
        /// <summary>
        /// Возвращает свои неисполненные заявки
        /// </summary>
        [Obsolete("Became obsolete in version 24")]
        IModelCollection<ITicket> MyInactiveTickets { get; }
        #endregion

        #region IModelCollection<ITicket> MyOutgoingTickets (obsolete)
        /// <summary>
        /// Возвращает свои исходящие заявки
        /// </summary>
        [Obsolete("Became obsolete in version 24")]
        IModelCollection<ITicket> MyOutgoingTickets { get; }
        #endregion

        #region IModelCollection<ITicket> MyFinishedTickets (obsolete)
        /// <summary>
        /// Возвращает свои выполненные заявки
        /// </summary>
        [Obsolete("Became obsolete in version 24")]
        IModelCollection<ITicket> MyFinishedTickets { get; }
        #endregion

        #region IModelCollection<ITicket> MyIncomingTickets (obsolete)
        /// <summary>
        /// Возвращает свои входящие заявки
        /// </summary>
        [Obsolete("Became obsolete in version 24")]
        IModelCollection<ITicket> MyIncomingTickets { get; }
        #endregion

        #region IModelCollection<ITicket> MyProcessedTickets (obsolete)
        /// <summary>
        /// Возвращает свои обработанные заявки
        /// </summary>
        [Obsolete("Became obsolete in version 24")]
        IModelCollection<ITicket> MyProcessedTickets { get; }
        #endregion

        #region ITicketConceptAppointer ConceptAppointer 
        ///<summary>Возвращает или задает ответственного за концепт, которым является данный менеджер</summary>
        [MetaMemberType(MemberTypes.Role)]
        [Obsolete("Became obsolete in version 24")]
        ITicketConceptAppointer ConceptAppointer { get; }

        #endregion

        #region Tickets.Extensions.Model.Ticket WrapperTicketsManager (не требует реализации)
        /// <summary>
        /// Возвращает менеджер заявок с использованием обертки
        /// </summary>
        Tickets.Extensions.Model.ITicketsManager WrapperTicketsManager { get; }
        #endregion

        #region ITicketsCategory AllTicketsCategoryItemCategory
        /// <summary>
        /// Возвращает категорию всех заявок
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        ITicketsCategory AllTicketsCategory { get; }

        #endregion

        #region ITicketsCategory MyRelatedTicketsCategory
        /// <summary>
        /// Возвращает категорию своих заявок
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        ITicketsCategory MyRelatedTicketsCategory { get; }

        #endregion

        #region ITicketsCategory MyInactiveTicketsCategory
        /// <summary>
        /// Возвращает категорию своих неисполненных заявок
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        ITicketsCategory MyInactiveTicketsCategory { get; }

        #endregion

        #region ITicketsCategory MyOutgoingTicketsCategory
        /// <summary>
        /// Возвращает категорию своих исходящих заявок
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        ITicketsCategory MyOutgoingTicketsCategory { get; }

        #endregion

        #region ITicketsCategory MyFinishedTicketsCategory
        /// <summary>
        /// Возвращает категорию своих выполненных заявок
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        ITicketsCategory MyFinishedTicketsCategory { get; }

        #endregion

        #region ITicketsCategory MyIncomingTicketsCategory
        /// <summary>
        /// Возвращает категорию своих входящих заявок
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        ITicketsCategory MyIncomingTicketsCategory { get; }

        #endregion

        #region ITicketsCategory MyProcessedTicketsCategory
        /// <summary>
        /// Возвращает категорию своих обработанных заявок
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        ITicketsCategory MyProcessedTicketsCategory { get; }

        #endregion

        #region CreateTicket

        /// <summary>
        /// Создает заявку в указанном ТУ
        /// </summary>
        /// <param name="structureItemLocation">Путь в структуре концепта, определяющий положение, в котором необходимо создать заявку</param>
        /// <returns>Созданная заявка</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        ITicket CreateTicket(string structureItemLocation);

        #endregion
        #region GetAccountableUsersSettingsFor

        /// <summary>
        /// Получение конфигуратора ответственных для ТУ 
        /// </summary>
        /// <param name="structureItem"> ТУ </param>
        /// <exception cref="WrapperArgumentNullException">Невалидное значение параметра <paramref name="structureItem"/></exception>
         ITicketStructureItemContextStorage GetAccountableUsersSettingsFor(IStructureItem structureItem);

        #endregion

        #region IAsyncOperation<ITable> CreateAllTicketsTableAsync
        /// <summary>
        /// Создает таблицу значений, в которой содержится список заявок, на которые у текущего пользователя есть разрешение Чтение в папке "Документооборот"
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        [Obsolete("Became obsolete in version 24")]
        IAsyncOperation<ITable> CreateAllTicketsTableAsync();

        #endregion

        #region IAsyncOperation<ITable> CreateMyRelatedTicketsTableAsync
        /// <summary>
        /// Создает таблицу значений, в которой содержится список заявок, которые связаны с текущим пользователем, т.е. текущий пользователь их автор или у текущего пользователя есть этап согласования в процессе согласования заявки
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        [Obsolete("Became obsolete in version 24")]
        IAsyncOperation<ITable> CreateMyRelatedTicketsTableAsync();

        #endregion

        #region IAsyncOperation<ITable> CreateMyInactiveTicketsTableAsync
        /// <summary>
        /// Создает таблицу значений, в которой содержится список неисполненных заявок, которые связаны с текущим пользователем, т.е. текущий пользователь их автор или у текущего пользователя есть этап согласования в процессе согласования заявки
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        [Obsolete("Became obsolete in version 24")]
        IAsyncOperation<ITable> CreateMyInactiveTicketsTableAsync();

        #endregion

        #region IAsyncOperation<ITable> CreateMyOutgoingTicketsTableAsync
        /// <summary>
        /// Создает таблицу значений, в которой содержится список исходящих заявок, которые связаны с текущим пользователем, т.е. текущий пользователь их автор или у текущего пользователя есть этап согласования в процессе согласования заявки
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        [Obsolete("Became obsolete in version 24")]
        IAsyncOperation<ITable> CreateMyOutgoingTicketsTableAsync();

        #endregion

        #region IAsyncOperation<ITable> CreateMyFinishedTicketsTableAsync
        /// <summary>
        /// Создает таблицу значений, в которой содержится список выполненных заявок, которые связаны с текущим пользователем, т.е. текущий пользователь их автор или у текущего пользователя есть этап согласования в процессе согласования заявки
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        [Obsolete("Became obsolete in version 24")]
        IAsyncOperation<ITable> CreateMyFinishedTicketsTableAsync();

        #endregion

        #region IAsyncOperation<ITable> CreateMyIncomingTicketsTableAsync
        /// <summary>
        /// Создает таблицу значений, в которой содержится список входящих заявок, которые связаны с текущим пользователем, т.е. текущий пользователь их автор или у текущего пользователя есть этап согласования в процессе согласования заявки
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        [Obsolete("Became obsolete in version 24")]
        IAsyncOperation<ITable> CreateMyIncomingTicketsTableAsync();

        #endregion

        #region IAsyncOperation<ITable> CreateMyProcessedTicketsTableAsync
        /// <summary>
        /// Создает таблицу значений, в которой содержится список обработанных заявок, которые связаны с текущим пользователем, т.е. текущий пользователь их автор или у текущего пользователя есть этап согласования в процессе согласования заявки
        /// </summary>
        /// <returns>Созданная таблица значений</returns>
        [Obsolete("Became obsolete in version 24")]
        IAsyncOperation<ITable> CreateMyProcessedTicketsTableAsync();

        #endregion

        #region  GetTicketsLog
        ///<summary> Возвращает журнал выполненных заявок с помощью владельца журнала </summary>
        /// <param name="sourceObject"> Владелец  журнала выполненных заявок</param>
        /// <exception cref="ArgumentNullException"> Выбрасывается в случае невалидного входного параметра <paramref name="sourceObject"/></exception>
        ITicketsLog GetTicketsLog(IApiObject sourceObject);
        #endregion
        #region ITicketMigrationManager TicketMigrationManager

        /// <summary>Менеджер переноса заявок</summary>
        [MetaMemberType(MemberTypes.Role)]
        ITicketMigrationManager TicketMigrationManager { get; }
        #endregion
        #region ITicketMessage CreateTicketMessage
        /// <summary>
        /// Создание сообщения заявки и обертки созданного сообщения
         /// </summary>
        /// <returns>Созданное сообщение</returns>
        /// <param name="ticketMessagesOwner">Элемент, содержащий сообщения заявки</param>
        /// <param name="messageType">Тип сообщения</param>
        /// <param name="body">Сообщения</param>
        /// <param name="headerStored">Тема сообщения</param>
        /// <param name="dateOfCreation">Дата создания</param>
        /// <param name="isEdited">флаг, указывающий данное сообщение изменялось или нет</param>
        /// <param name="author">Пользователь, создавший данное сообщение</param>
        /// <exception cref="WrapperArgumentOutOfRangeException">Невалидный тип сообщения <paramref name="messageType"/></exception>
        /// <exception cref="WrapperArgumentNullException">Невалидное значение параметров <paramref name="ticketMessagesOwner"/>, <paramref name="author"/></exception>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        ITicketMessage CreateTicketMessage(ITicketMessagesOwner ticketMessagesOwner, TicketMessageType messageType, string body, string headerStored, DateTime dateOfCreation, bool isEdited , IUser author);
        #endregion




    }
}
