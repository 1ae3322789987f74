/*
 * Exposes a business-process definition from the tickets model as an API object. Its start event,
 * finish event and lanes are each turned into API wrappers through the registry's factory. Event
 * properties ask the factory on every read. The lane collection member is built on first access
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
    internal class BusinessProcessDefinition : ApiObject, IBusinessProcessDefinition
    {
        /// <summary>
        /// Binds this wrapper to one tickets-model definition; registry, subscriptions manager and
        /// id mapper go to ApiObject.
        /// </summary>
        public BusinessProcessDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessDefinition wrapperBusinessProcessDefinition,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperBusinessProcessDefinition = wrapperBusinessProcessDefinition;
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessDefinition, new SubscriptionInfo(SubscriptionPriority.Large));
            // Identifier is set only if ObjectType parses from the class name, pairing that type
            // with the wrapped object's id.
            if (Enum.TryParse<ObjectType>(nameof(BusinessProcessDefinition), out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperBusinessProcessDefinition.ObjectId);
        }

        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessDefinition WrapperBusinessProcessDefinition { get; }
        public IStartEventDefinition StartEvent
        {
            // Every read asks the factory again; reads are not cached in this class.
            get => Registry.Factory.CreateStartEventDefinition(WrapperBusinessProcessDefinition.StartEvent);
        }
        public IFinishEventDefinition FinishEvent
        {
            get => Registry.Factory.CreateFinishEventDefinition(WrapperBusinessProcessDefinition.FinishEvent);
        }
        /// <summary>
        /// Cached collection member behind Lanes; null until Lanes is first read.
        /// </summary>
        ICollectionWrappingMember<ILaneDefinition> _lanesMember;
        public IModelCollection<ILaneDefinition> Lanes
        {
            // On first read the factory builds a member that maps tickets-model lane definitions
            // to API ones, owned by this object under the name "Lanes". Later reads return the
            // same member's Collection.
            get => (_lanesMember ?? (_lanesMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition, ILaneDefinition>(WrapperBusinessProcessDefinition.Lanes, this, "Lanes"))).Collection;
        }
    }
}
