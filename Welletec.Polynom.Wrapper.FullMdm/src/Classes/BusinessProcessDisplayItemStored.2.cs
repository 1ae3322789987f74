/*
 * Wraps a stored display item from the tickets model as an API object that gives its completion
 * date and its user task. The user task is converted through the registry's factory on each read.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class BusinessProcessDisplayItemStored : ApiObject, IBusinessProcessDisplayItemStored
    {
        public BusinessProcessDisplayItemStored(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored wrapperBusinessProcessDisplayItemStored,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperBusinessProcessDisplayItemStored = wrapperBusinessProcessDisplayItemStored;
            // Subscribes at large priority so changes on the wrapped item reach this object's
            // property subscriber.
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessDisplayItemStored, new SubscriptionInfo(SubscriptionPriority.Large));
            if (Enum.TryParse<ObjectType>(nameof(BusinessProcessDisplayItemStored), out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperBusinessProcessDisplayItemStored.ObjectId);
        }

        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored WrapperBusinessProcessDisplayItemStored { get; }
        /// <summary>
        /// Passed through unchanged from the wrapped item.
        /// </summary>
        public DateTime DateOfCompletion => WrapperBusinessProcessDisplayItemStored.DateOfCompletion;
        /// <summary>
        /// A new factory request on every read; the wrapper for the stored item's user task comes
        /// from the factory.
        /// </summary>
        public IUserTask UserTask => Registry.Factory.CreateUserTask(WrapperBusinessProcessDisplayItemStored.UserTask);
    }
}
