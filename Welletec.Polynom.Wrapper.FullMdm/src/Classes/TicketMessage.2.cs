/*
 * Wraps a tickets-model message and exposes it through the FullMdm ITicketMessage API. Scalar
 * properties read from, or write to, the wrapped message on every access, so this object keeps no
 * copy of message data. Object-valued members (Owner, Author, OwnerTicket and the result of
 * CreateComment) pass the wrapped value through Registry.Factory and cast it with "as", so they
 * yield null when the produced object lacks the requested interface. The child Messages collection
 * is wrapped once and then cached. Liveness checks, derived-object signing and deletion are all
 * forwarded to the same wrapped message, which is also exposed as the owner and the deleteable
 * component.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;
using ITicketMessage = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage;
using ITicketMessagesOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessagesOwner;
using IUser = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Сообщение задачи
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TicketMessage : ApiObject, ITicketMessage, IDeleteableApiObject
    {
        /// <summary>
        /// Null until Messages is first read. After that it holds the single collection member that
        /// wraps WrapperTicketMessage.Messages.
        /// </summary>
        private ICollectionWrappingMember<ITicketMessage> _messagesMember;

        /// <summary>
        /// The wrapped message given here is the only source of state for this wrapper; every later
        /// member reads through it.
        /// </summary>
        public TicketMessage(Tickets.Extensions.Model.ITicketMessage wrapperTicketMessage, IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // This must be assigned before the subscription and the identifier below, because both
            // of them read WrapperTicketMessage.
            WrapperTicketMessage = wrapperTicketMessage;

            // A new SubscriptionInfo is passed for each instance, so separate wrappers of the same
            // message do not share subscription data.
            MainPropertySubscriber.SubscribeTo(WrapperTicketMessage, new SubscriptionInfo(), SubscriptionMode.Promanent);
            // The name "TicketMessage" is parsed case-sensitively into ObjectType. If the enum has
            // no member with that name, the constructor leaves Identifier unassigned.
            if (Enum.TryParse(nameof(TicketMessage), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperTicketMessage.ObjectId);
        }

        #region IApiObject Members

        /// <summary>
        /// Тип хранения
        /// </summary>
        public override ObjectStorageType WrapperStorageType =>
            EnumConverter.ToObjectStorageType(WrapperTicketMessage.StorageType);

        /// <summary>
        /// Есть доступ на запись
        /// </summary>
        public override bool WrapperWriteAccess => WrapperTicketMessage.WriteAccess;

        #endregion

        #region ITicketMessage Members

        #region Public properties

        /// <summary>
        /// Может ли ТекущийПользователь редактировать сообщение
        /// </summary>
        public bool CanEdit => WrapperTicketMessage.CanEdit;

        /// <summary>
        /// Владелец
        /// </summary>
        public ITicketMessagesOwner Owner => Registry.Factory.Create(WrapperTicketMessage.Owner) as
            ITicketMessagesOwner;

        /// <summary>
        /// Заголовок
        /// </summary>
        public string Header => WrapperTicketMessage.Header;


        /// <summary>
        /// Заголовок, сохраненный на момент создания
        /// </summary>
        public string HeaderStored => WrapperTicketMessage.HeaderStored;


        /// <summary>
        /// Текст сообщения
        /// </summary>
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Body
        {
            // The body is held as RTF, as the IsRtf generation option marks, and is passed through
            // unchanged in both directions.
            get => WrapperTicketMessage.Body;
            set => WrapperTicketMessage.Body = value;
        }


        /// <summary>
        /// Сообщение было отредактировано
        /// </summary>
        public bool IsEdited => WrapperTicketMessage.IsEdited;


        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime DateOfCreation => WrapperTicketMessage.DateOfCreation;


        /// <summary>
        /// Автор
        /// </summary>
        public IUser Author => Registry.Factory.Create(WrapperTicketMessage.Author) as IUser;

        /// <summary>
        /// Read live from the wrapped message, so the result can change between calls without any
        /// action on this wrapper.
        /// </summary>
        public bool CanComment => WrapperTicketMessage.CanComment;

        /// <summary>
        /// Тип сообщения
        /// </summary>
        public TicketMessageType MessageType => EnumConverter.ToTicketMessageType(WrapperTicketMessage.MessageType);


        /// <summary>
        /// Сообщение
        /// </summary>
        public IModelCollection<ITicketMessage> Messages =>
            (_messagesMember ??= Registry.Factory.CreateCollectionMember<Tickets.Extensions.Model.ITicketMessage,
                ITicketMessage>(WrapperTicketMessage.Messages, this)).Collection;

        #endregion

        #region Protected properties

        /// <summary>
        /// Компонента сообщения задачи
        /// </summary>
        public Tickets.Extensions.Model.ITicketMessage WrapperTicketMessage { get; }

        /// <summary>
        /// Компонента владельца сообщения задачи
        /// </summary>
        public Tickets.Extensions.Model.ITicketMessagesOwner WrapperTicketMessagesOwner => WrapperTicketMessage;

        #endregion

        #region IDeleteableApiObject Members

        public IDeleteable WrapperDeleteableApiObject => WrapperTicketMessage;

        #endregion

        #region Public methods

        /// <summary>
        /// Создать комментарий
        /// </summary>
        /// <param name="body">Текст комментария</param>
        public ITicketMessage CreateComment(string body)
        {
            // The comment is created by the wrapped message itself. Only the returned
            // tickets-model object is converted afterwards.
            var createComment = WrapperTicketMessage.CreateComment(body);
            return Registry.Factory.Create(createComment) as ITicketMessage;
        }


        /// <summary>
        /// Роль задачи
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public ITicket OwnerTicket => Registry.Factory.Create(WrapperTicketMessage.OwnerTicket) as ITicket;


        /// <summary>
        /// Удалить текущий объект
        /// </summary>
        public void Delete()
        {
            ((IDeleteable)WrapperTicketMessage).Delete();
        }

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Получить признак отсутствия объекта
        /// </summary>
        public override bool WrapperIsAlive()
        {
            // Returns false when no wrapped message is set; otherwise it reports the wrapped
            // message's own IsAlive value.
            return WrapperTicketMessage?.IsAlive ?? false;
        }

        /// <summary>
        /// Пометить все производные объекты
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base class signs first, then the wrapped message. The null-conditional call
            // skips the second step when no wrapped message is set.
            base.WrapperSignAllDerived();
            WrapperTicketMessage?.SignAllDerived();
        }
        #endregion
    }
}
