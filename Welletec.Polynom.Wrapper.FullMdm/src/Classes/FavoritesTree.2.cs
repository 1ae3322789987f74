/*
 * Adapts an underlying favorites tree to the IFavoritesTree model API, following the same pattern
 * as the other wrapper classes. The constructor stores the underlying tree, subscribes
 * MainPropertySubscriber to it at VeryHigh priority and sets Identifier. Options are translated
 * through EnumConverter, and WrapperTree exposes the same underlying object as an ITree.
 */
using System;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FavoritesTree : Tree,
        IFavoritesTree

    {
        public FavoritesTree(Properties.Extensions.Model.Favorites.TreeView.FavoritesTree wrapperFavoritesTree,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(wrapperFavoritesTree, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned before the subscription and identifier steps because both read it.
            WrapperFavoritesTree = wrapperFavoritesTree;
            MainPropertySubscriber.SubscribeTo(WrapperFavoritesTree,
                new SubscriptionInfo(SubscriptionPriority.VeryHigh));

            // Identifier is only set when ObjectType contains a member named "FavoritesTree".
            if (Enum.TryParse("FavoritesTree", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperFavoritesTree.ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperFavoritesTree.WriteAccess;

        #region IFavoritesTree Members
        /// <summary>
        /// The conversion is recomputed from the underlying options on every read; nothing is
        /// cached.
        /// </summary>
        public FavoritesTreeOptions Options => EnumConverter.ToFavoritesTreeOptions(WrapperFavoritesTree.FavoritesTreeOptions);
        #endregion

        #region Wrapper Interfaces

        public Properties.Extensions.Model.Favorites.TreeView.FavoritesTree WrapperFavoritesTree { get; }
        /// <summary>
        /// The same instance as WrapperFavoritesTree, typed as the tree interface.
        /// </summary>
        public Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperFavoritesTree;
        #endregion
    }
}
