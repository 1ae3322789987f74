/*
 * Wraps a business process start event as an API object, adding only the wrapped-event reference,
 * a normal-priority subscription to it and an ObjectType-based identifier on top of what
 * BusinessProcessItem provides from the same event.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class StartEvent : BusinessProcessItem, IStartEvent
    {
        public StartEvent(Tickets.Extensions.Model.BusinessProcesses.IStartEvent wrapperStartEvent, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperStartEvent, registry, subscriptionsManager, objectIdMapper)
        {
            // Set before subscribing because SubscribeTo and the identifier both read it.
            WrapperStartEvent = wrapperStartEvent;
            MainPropertySubscriber.SubscribeTo(
                WrapperStartEvent, new SubscriptionInfo(SubscriptionPriority.Normal));

            // Runs after the base constructor, so when parsing succeeds this identifier is the one
            // left on the object.
            if (Enum.TryParse("StartEvent", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperStartEvent.ObjectId);
            }
        }



        public Tickets.Extensions.Model.BusinessProcesses.IStartEvent WrapperStartEvent { get; }
    }
}
