/*
 * Adapts a wrapper-layer concept property source tree to the API tree model. The constructor hands
 * the wrapped tree to the Tree base, keeps a typed reference to it, subscribes the main property
 * subscriber to it, and builds the identifier from the parsed object type and the wrapped object's
 * id. Write access and the WrapperTree view both read through to that same wrapped instance.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using WrapperTreeView = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ConceptPropertySourceTree : Tree, IConceptPropertySourceTree
    {
        public ConceptPropertySourceTree(WrapperTreeView.ConceptPropertySourceTree wrapperConceptPropertySourceTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperConceptPropertySourceTree, registry, subscriptionsManager, objectIdMapper)
        {
            // The reference must be stored first, because the subscription call below reads this
            // property.
            WrapperConceptPropertySourceTree = wrapperConceptPropertySourceTree;
            MainPropertySubscriber.SubscribeTo(WrapperConceptPropertySourceTree,
                new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.OnlyChanges);

            // If the enum has no member with this name, TryParse returns false and Identifier is
            // not assigned here.
            if (Enum.TryParse("ConceptPropertySourceTree", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperConceptPropertySourceTree.ObjectId);
            }
        }

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperConceptPropertySourceTree.WriteAccess;
        /// <inheritdoc />
        public WrapperTreeView.ConceptPropertySourceTree WrapperConceptPropertySourceTree { get; }
        /// <inheritdoc />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperConceptPropertySourceTree;
    }
}
