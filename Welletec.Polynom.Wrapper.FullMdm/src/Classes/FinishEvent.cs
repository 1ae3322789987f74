namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using System;
    using Attributes;
    using Welletec.Polynom.Common.Subscriptions;
    using Helpers;
    using Interfaces;
    using Registries;
    using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

    /// <summary>
    /// Завершающее событие.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FinishEvent : BusinessProcessItem, IFinishEvent
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="FinishEvent"/>.
        /// </summary>
        /// <param name="wrapperFinishEvent">Обертка над завершающим событием.</param>
        /// <param name="registry">Реестр персистентных оберток.</param>
        /// <param name="subscriptionsManager">Менеджер подписок.</param>
        /// <param name="objectIdMapper">Маппер внутренних и внешних идентификаторов.</param>
        public FinishEvent(
            Tickets.Extensions.Model.BusinessProcesses.IFinishEvent wrapperFinishEvent,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(wrapperFinishEvent, registry, subscriptionsManager, objectIdMapper)
        {
            // The base class gets the same wrapper. It is also kept here under its finish-event
            // type, for members that need that type.
            WrapperFinishEvent = wrapperFinishEvent;
            // Subscribes with the highest priority so that changes on the finish event reach this
            // object before lower-priority subscribers react to them.
            MainPropertySubscriber.SubscribeTo(WrapperFinishEvent, new SubscriptionInfo(SubscriptionPriority.Highest));
            // The identifier depends on ObjectType having a member named exactly like this class.
            // If there is none, Identifier stays unset and nothing is thrown.
            if (Enum.TryParse($"{nameof(FinishEvent)}", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperFinishEvent.ObjectId);
            }
        }

        /// <summary>
        /// Gets the wrapper of the finish event.
        /// </summary>
        public Tickets.Extensions.Model.BusinessProcesses.IFinishEvent WrapperFinishEvent { get; }
    }
}
