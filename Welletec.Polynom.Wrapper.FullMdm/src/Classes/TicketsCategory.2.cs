/*
 * Wraps a tickets-model category and exposes its tickets to the FullMdm API. The Tickets and
 * UnreadTickets collections are each wrapped on first read and cached in their own field, so
 * repeated reads return the same collection object. CreateTableAsync starts a table operation over
 * the ticket concept, fed by a delegate that reads the category's tickets.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Категория задач
    /// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TicketsCategory : ApiObject, ITicketsCategory
    {
        private readonly ITicketsManager _ticketsManager;
        /// <summary>
        /// Null until Tickets is first read; afterwards it holds the member that wraps
        /// WrapperTicketsCategory.Tickets.
        /// </summary>
        private ICollectionWrappingMember<ITicket> _ticketsMember;
        /// <summary>
        /// Null until UnreadTickets is first read, and cached separately from _ticketsMember
        /// because it wraps a different source collection.
        /// </summary>
        private ICollectionWrappingMember<ITicket> _unreadTicketsMember;

        /// <summary>
        /// The category is stored as given. The identifier and the subscription both depend on it.
        /// </summary>
        public TicketsCategory(Tickets.Extensions.Model.Categories.ITicketsCategory wrapperTicketsCategory,
            ITicketsManager ticketsManager,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTicketsCategory = wrapperTicketsCategory;

            _ticketsManager = ticketsManager;

            // Subscribes using the constructor parameter, which is the same reference just stored
            // in WrapperTicketsCategory.
            MainPropertySubscriber.SubscribeTo(wrapperTicketsCategory, new SubscriptionInfo(),
                SubscriptionMode.Promanent);
            // Identifier is assigned only if "TicketsCategory" parses as an ObjectType member. It
            // uses the category's ObjectId.
            if (Enum.TryParse(nameof(TicketsCategory), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperTicketsCategory.ObjectId);
        }

        #region ITicketsCategory Members

        #region Public Properties

        /// <summary>
        /// Компонента категории задач
        /// </summary>
        public Tickets.Extensions.Model.Categories.ITicketsCategory WrapperTicketsCategory { get; }

        /// <summary>
        /// Задачи
        /// </summary>
        public IModelCollection<ITicket> Tickets
        {
            // The first read creates the member through Registry.Factory; later reads reuse it.
            get
            {
                return
                    (_ticketsMember ??=
                        Registry.Factory.CreateCollectionMember<Tickets.Extensions.Model.ITicket, ITicket>(
                            WrapperTicketsCategory.Tickets, this)).Collection;
            }
        }

        /// <summary>
        /// Непрочитанные задачи
        /// </summary>
        public IModelCollection<ITicket> UnreadTickets
        {
            // Follows the same lazy pattern as Tickets, but over the category's unread tickets.
            get
            {
                return
                    (_unreadTicketsMember ??=
                        Registry.Factory.CreateCollectionMember<Tickets.Extensions.Model.ITicket, ITicket>(
                            WrapperTicketsCategory.UnreadTickets, this)).Collection;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Создать таблицу
        /// </summary>
        public IAsyncOperation<ITable> CreateTableAsync()
        {
            // The concept list always holds exactly one entry, the registry's TicketConcept. The
            // lambda reads WrapperTicketsCategory.Tickets whenever the operation invokes it, not
            // when CreateTableAsync is called.
            return Registry.AsyncOperationRegistry.CreateTableAsyncOperation(
                new List<Properties.Extensions.Model.Concepts.IConcept>
                {
                    Registry.TicketsModelRegistry.TicketConcept
                },
                () => WrapperTicketsCategory.Tickets);
        }

        #endregion

        #endregion
    }
}
