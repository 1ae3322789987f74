/*
 * Adapts a wrapper-layer link-definition classification tree to the API interface
 * ILinkDefClassificationTree, on top of the shared Tree base. The constructor stores the wrapped
 * tree, subscribes to its property changes and builds the API identifier. The remaining members
 * are read-through views of the wrapped tree's current state. Its hidden-multiplicity flags are
 * turned into a set of visible multiplicities, and its boolean display setting is turned into an
 * options flag value.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using ApiInterfaces = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiClasses = Welletec.Polynom.Wrapper.FullMdm.Classes;
using ApiEnums = Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;

using WrapperInterfaces = Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using WrapperModelInterfaces = Welletec.Polynom.Wrapper.Common.Extensions.Model;
using WrapperStorageEnums = Welletec.Polynom.Engine.Core.Entity;
using WrapperEnums = Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class LinkDefClassificationTree : Tree, ILinkDefClassificationTree
    {
        public LinkDefClassificationTree(WrapperInterfaces.Links.TreeView.LinkDefClassificationTree wrapperLinkDefClassificationTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperLinkDefClassificationTree, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperLinkDefClassificationTree = wrapperLinkDefClassificationTree;
            // The subscription is made in the constructor, so change notifications from the
            // wrapped tree flow from the moment the object exists.
            MainPropertySubscriber.SubscribeTo(WrapperLinkDefClassificationTree, new SubscriptionInfo(SubscriptionPriority.WeakAscend), default(SubscriptionMode));
            {
                // Identifier is assigned only when the literal parses as an ObjectType member; if
                // parsing fails, Identifier keeps whatever the base constructor left.
                if (Enum.TryParse("LinkDefClassificationTree", out ObjectType objectType))
                    Identifier = new ApiObjectIdentifier(objectType, WrapperLinkDefClassificationTree.ObjectId);
            };
        }

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperLinkDefClassificationTree.WriteAccess;

        /// <inheritdoc />
        public WrapperInterfaces.Links.TreeView.LinkDefClassificationTree WrapperLinkDefClassificationTree { get; }

        /// <summary>
        /// This inverts the wrapped tree's HideMultiplicity flags. Each of the four multiplicities
        /// is included exactly when its flag is not set. For example, if hm is One|ZeroOrOne, the
        /// result is {OneOrMany, ZeroOrMany}.
        /// </summary>
        public ISet<LinkEndMultiplicity> ShowMultiplicities
        {
            get
            {
                // A fresh set is built on every read, so changing the returned set does not affect
                // the tree.
                var multiplicities = new HashSet<LinkEndMultiplicity>();
                WrapperEnums.LinkDefinitionEndMultiplicity hm = WrapperLinkDefClassificationTree.HideMultiplicity;
                if (!hm.HasFlag(WrapperEnums.LinkDefinitionEndMultiplicity.One))
                    multiplicities.Add(ApiEnums.LinkEndMultiplicity.One);

                if (!hm.HasFlag(WrapperEnums.LinkDefinitionEndMultiplicity.OneOrMany))
                    multiplicities.Add(ApiEnums.LinkEndMultiplicity.OneOrMany);

                if (!hm.HasFlag(WrapperEnums.LinkDefinitionEndMultiplicity.ZeroOrMany))
                    multiplicities.Add(ApiEnums.LinkEndMultiplicity.ZeroOrMany);

                if (!hm.HasFlag(WrapperEnums.LinkDefinitionEndMultiplicity.ZeroOrOne))
                    multiplicities.Add(ApiEnums.LinkEndMultiplicity.ZeroOrOne);

                return multiplicities;
            }
        }

        /// <summary>
        /// This is recomputed on each access from the wrapped tree's current state, not cached.
        /// </summary>
        public ApiEnums.LinkDefClassificationTreeOptions Options => GetTreeOptions();

        /// <inheritdoc />
        public WrapperModelInterfaces.VirtualTreeView.ITree WrapperTree => WrapperLinkDefClassificationTree;

        /// <summary>
        /// Builds the flags value starting from None, so the result is None unless the wrapped tree
        /// shows link definition ends.
        /// </summary>
        private ApiEnums.LinkDefClassificationTreeOptions GetTreeOptions()
        {
            var option = ApiEnums.LinkDefClassificationTreeOptions.None;

            if (WrapperLinkDefClassificationTree.ShowLinkDefinitionEnds)
            {
                option |= ApiEnums.LinkDefClassificationTreeOptions.ShowLinkDefinitionEnds;
            }

            return option;
        }
    }
}
