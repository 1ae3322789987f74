/*
 * Adapts a wrapper favorites tree view to the FullMdm IFavoritesTree. The constructor stores the
 * wrapped tree, subscribes to it at mid priority, and sets Identifier when the enum name parses.
 * Its properties read through to the wrapped object.
 */
using System;
using System.ComponentModel;
using Current = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Wrapper = Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [Attributes.GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
    class FavoritesTree : Tree, Current.IFavoritesTree
    {
        public FavoritesTree
            (Wrapper.Extensions.Model.Favorites.TreeView. FavoritesTree wrapperFavoritesTree,
            Registries.IFullMdmRegistry registry,
            Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper)
            : base(
                  wrapperFavoritesTree,
                  registry,
                  subscriptionsManager,
                  objectIdMapper)
        {
            // This is stored before subscribing, because SubscribeTo and the identifier line read
            // the property rather than the parameter.
            WrapperFavoritesTree = wrapperFavoritesTree;
            MainPropertySubscriber.SubscribeTo(
                WrapperFavoritesTree,
                new Polynom.Common.Subscriptions.SubscriptionInfo(
                    Polynom.Common.Subscriptions.SubscriptionPriority.Mid));
            // Identifier is set only when "FavoritesTree" parses as an ObjectType member;
            // otherwise it keeps the base value and nothing throws.
            if (
                Enum.TryParse(
                    "FavoritesTree",
                    out Enums.ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperFavoritesTree.ObjectId);
        }

        #region Wrapper
        public override bool WrapperWriteAccess { get => WrapperFavoritesTree.WriteAccess; }
        #endregion
        #region IFavoritesTree implementation
        public Enums.FavoritesTreeOptions Options
        {
            // Converts the wrapper's FavoritesTreeOptions value through EnumConverter on every
            // read, with nothing cached.
            get => Helpers.EnumConverter
                .ToFavoritesTreeOptions(WrapperFavoritesTree.FavoritesTreeOptions);
        }
        #endregion
        #region Wrapped Objects implementation
        public Wrapper.Extensions.Model.Favorites.TreeView. FavoritesTree WrapperFavoritesTree { get; }

        /// <summary>
        /// Exposes the same wrapped tree through the base ITree view.
        /// </summary>
        public Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperFavoritesTree;

        #endregion

    }
}
