/*
 * Abstract API wrapper for one node of a running business process in the tickets model. It gives
 * the node's process, lane, definition and following nodes, each converted through the registry's
 * factory. AddNextNode links two nodes in the wrapped model after a registry permission check.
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
    internal abstract class BusinessProcessItem : ApiObject, IBusinessProcessItem
    {
        public BusinessProcessItem(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessItem wrapperBusinessProcessItem,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperBusinessProcessItem = wrapperBusinessProcessItem;
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessItem, new SubscriptionInfo(SubscriptionPriority.Large));
            // Uses the base-class name, so subclasses get an identifier typed as
            // BusinessProcessItem by this constructor.
            if (Enum.TryParse<ObjectType>(nameof(BusinessProcessItem), out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperBusinessProcessItem.ObjectId);
        }

        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessItem WrapperBusinessProcessItem { get; }
        public IBusinessProcess BusinessProcess => Registry.Factory.CreateBusinessProcess(WrapperBusinessProcessItem.BusinessProcess);
        public ILane Lane => Registry.Factory.CreateLane(WrapperBusinessProcessItem.Lane);
        /// <summary>
        /// Create returns a general object; the as-cast yields null if it is not an
        /// IBusinessProcessItemDefinition.
        /// </summary>
        public IBusinessProcessItemDefinition Definition => Registry.Factory.Create(WrapperBusinessProcessItem.Definition) as IBusinessProcessItemDefinition;
        ICollectionWrappingMember<IBusinessProcessItem> _nextNodesMember;
        public IModelCollection<IBusinessProcessItem> NextNodes
        {
            // Built once and reused; maps model items to API items under the name "NextNodes".
            get => (_nextNodesMember ?? (_nextNodesMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessItem, IBusinessProcessItem>(WrapperBusinessProcessItem.NextNodes, this, "NextNodes"))).Collection;
        }

        /// <summary>
        /// The link is made between the wrapped model items, so nextNode must be one of these
        /// wrappers exposing WrapperBusinessProcessItem.
        /// </summary>
        public void AddNextNode(IBusinessProcessItem nextNode)
        {
            // Runs before the wrapped model is changed, so the link is added only once this check
            // returns.
            Registry.CheckAdminAndImportAllowed();
            WrapperBusinessProcessItem.AddNextNode(nextNode.WrapperBusinessProcessItem);
        }
    }
}
