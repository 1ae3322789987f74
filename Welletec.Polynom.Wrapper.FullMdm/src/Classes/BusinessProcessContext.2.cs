/*
 * Wraps a business-process context from the tickets model as an abstract API object. The
 * constructor keeps the wrapped context, subscribes the main property subscriber to it at large
 * priority, and builds an identifier from the wrapped object's id.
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
    internal abstract class BusinessProcessContext : ApiObject, IBusinessProcessContext
    {
        public BusinessProcessContext(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessContext wrapperBusinessProcessContext,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperBusinessProcessContext = wrapperBusinessProcessContext;
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessContext, new SubscriptionInfo(SubscriptionPriority.Large));
            // nameof yields the base-class name even when a subclass is built, so this constructor
            // looks up the ObjectType member named after this class, not the concrete type; if no
            // enum member has that name, Identifier is not assigned here.
            if (Enum.TryParse<ObjectType>(nameof(BusinessProcessContext), out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperBusinessProcessContext.ObjectId);
        }

        /// <summary>
        /// The wrapped tickets-model context that this API object forwards to.
        /// </summary>
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessContext WrapperBusinessProcessContext { get; }
    }
}
