/*
 * Abstract API wrapper for one node definition inside a business-process definition. It gives the
 * node's lane definition and its following node definitions, converting tickets-model objects
 * through the registry's factory. The following-node collection member is created on first access
 * and then reused.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class BusinessProcessItemDefinition : ApiObject, IBusinessProcessItemDefinition
    {
        public BusinessProcessItemDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessItemDefinition wrapperBusinessProcessItemDefinition,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperBusinessProcessItemDefinition = wrapperBusinessProcessItemDefinition;
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessItemDefinition, new SubscriptionInfo(SubscriptionPriority.Large));
            // nameof gives the base-class name, so for any subclass this constructor looks up the
            // ObjectType member named BusinessProcessItemDefinition.
            if (Enum.TryParse<ObjectType>(nameof(BusinessProcessItemDefinition), out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperBusinessProcessItemDefinition.ObjectId);
        }
        /// <summary>
        /// A direct cast, unlike the as-casts elsewhere: a factory result that is not an
        /// ILaneDefinition throws InvalidCastException instead of giving null.
        /// </summary>
        public ILaneDefinition LaneDefinition => (ILaneDefinition)Registry.Factory.Create(WrapperBusinessProcessItemDefinition.Lane);
        /// <summary>
        /// Null until NextNodes is first read.
        /// </summary>
        ICollectionWrappingMember<IBusinessProcessItemDefinition> _nextNodesMember;
        public IModelCollection<IBusinessProcessItemDefinition> NextNodes
        {
            // Maps model node definitions to API ones, owned by this object under the name
            // "NextNodes"; later reads return the same collection.
            get => (_nextNodesMember ?? (_nextNodesMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessItemDefinition, IBusinessProcessItemDefinition>(WrapperBusinessProcessItemDefinition.NextNodes, this, "NextNodes"))).Collection;
        }

        /// <summary>
        /// The tickets-model definition that every member of this class reads from.
        /// </summary>
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessItemDefinition WrapperBusinessProcessItemDefinition { get; }
    }
}
