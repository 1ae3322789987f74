/*
 * Adapts a wrapped concept classification tree to the full-MDM tree API. The constructor hands it
 * to the base Tree, keeps it, subscribes the main property subscriber to it at tree priority, and
 * builds an identifier from its object id. Write access and options are then read from the wrapped
 * object on each access.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView;
using System;
using ITree = Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ConceptClassificationTree : Tree, IConceptClassificationTree
    {
        #region Constructor

        public ConceptClassificationTree(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree wrapperConceptClassificationTree, 
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(wrapperConceptClassificationTree, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperConceptClassificationTree = wrapperConceptClassificationTree;
            // The property is assigned first so that the subscription targets the wrapped tree
            // rather than null.
            MainPropertySubscriber.SubscribeTo(
                WrapperConceptClassificationTree, 
                new SubscriptionInfo(SubscriptionPriority.TreeApiObject));  

            // The parsed name is taken from the enum member itself, and it is paired with the
            // wrapped object's id.
            if (Enum.TryParse(nameof(ObjectType.ConceptClassificationTree), out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, wrapperConceptClassificationTree.ObjectId);
            }
        }

        #endregion

        #region IConceptClassificationTree

        public override bool WrapperWriteAccess => WrapperConceptClassificationTree.WriteAccess;

        /// <summary>
        /// WrapperTree returns the same wrapped object, so the cast back to the concrete type
        /// holds, and its options are converted to this layer's enum.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public Welletec.Polynom.Wrapper.FullMdm.Enums.ConceptClassificationTreeOptions Options => ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree)WrapperTree).Options.ToConceptClassificationTreeOptions();

        #endregion

        public Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree WrapperConceptClassificationTree { get; }
        public ITree WrapperTree => WrapperConceptClassificationTree;
    }
}
