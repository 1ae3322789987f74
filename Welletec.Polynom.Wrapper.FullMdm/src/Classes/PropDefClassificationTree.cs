/*
 * Wraps a property-definition classification tree behind the IPropDefClassificationTree API,
 * building on the shared Tree base. The constructor stores the tree and subscribes to it at normal
 * priority. When ObjectType has a matching member, it also sets an identifier from the tree's
 * ObjectId. Write access and the ITree view both read directly from the wrapped tree.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using R1 = Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView;
using R5 = Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class PropDefClassificationTree : Tree, IPropDefClassificationTree
    {
        public PropDefClassificationTree(R1::PropDefClassificationTree wrapperPropDefClassificationTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperPropDefClassificationTree, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperPropDefClassificationTree = wrapperPropDefClassificationTree;
            MainPropertySubscriber.SubscribeTo(WrapperPropDefClassificationTree, new SubscriptionInfo(SubscriptionPriority.Normal));
            // Parsing fails if the enum lacks this name, which leaves Identifier unassigned by
            // this constructor.
            if (Enum.TryParse("PropDefClassificationTree", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperPropDefClassificationTree.ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperPropDefClassificationTree.WriteAccess;

        /// <summary>
        /// Typed as the concrete tree class. WrapperTree returns this same object under its ITree
        /// interface.
        /// </summary>
        public R1::PropDefClassificationTree WrapperPropDefClassificationTree { get; }

        public R5::ITree WrapperTree => WrapperPropDefClassificationTree;
    }
}
