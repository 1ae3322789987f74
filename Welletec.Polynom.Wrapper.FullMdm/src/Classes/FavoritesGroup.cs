/*
 * Adapts a wrapper-layer favorites group to the FullMdm interface model. Callers work with
 * Current.IFavoritesGroup, and each operation is forwarded to the one wrapped object held in
 * WrapperFavoritesGroup. The constructor stores that object, subscribes MainPropertySubscriber to
 * it at mid priority, and builds Identifier from its ObjectId when the enum name resolves.
 * Navigation properties turn returned wrapper objects back into FullMdm objects through
 * Registry.Factory, and collection properties cache their wrapping members in soft-referenced
 * fields. Favorite and move operations unwrap their arguments to the wrapper counterparts before
 * delegating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Wrapper = Welletec.Polynom.Wrapper.Properties;
using Current = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [Attributes.GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
    class FavoritesGroup : BaseGroup , Current.IFavoritesGroup
    {
        #region Fields

        /// <summary>
        /// Cached wrapping member for FavoritesGroups. It starts unset and is filled through the
        /// ref passed to EnsureCollectionMember in the property getter.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<Current.IFavoritesGroup>> _favoritesGroupsMember;

        /// <summary>
        /// Cached wrapping member for Favorites. It is kept apart from the groups field so the two
        /// collections are cached independently.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<Current.IAbleToBeFavorite>> _favoritesMember;

        #endregion Fields

        public FavoritesGroup(
            Wrapper.Extensions.Model.Favorites. IFavoritesGroup wrapperFavoritesGroup,
            Registries.IFullMdmRegistry registry,
            Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper)
            : base(
                  wrapperFavoritesGroup,
                  registry,
                  subscriptionsManager,
                  objectIdMapper)
        {
            // This is assigned before the calls below, because they read the WrapperFavoritesGroup
            // property rather than the constructor parameter.
            WrapperFavoritesGroup = wrapperFavoritesGroup;
            MainPropertySubscriber.SubscribeTo(
                WrapperFavoritesGroup,
                new Polynom.Common.Subscriptions.SubscriptionInfo(
                    Polynom.Common.Subscriptions.SubscriptionPriority.Mid));
            // Identifier is set only when the text parses to an ObjectType member. If it does not,
            // nothing throws and Identifier keeps whatever the base constructor left.
            if (
                Enum.TryParse(
                    "FavoritesGroup",
                    out Enums.ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperFavoritesGroup.ObjectId);
        }

        #region IFavoritesGroup implementation

        #region Wrapper

        public override Enums.ObjectStorageType WrapperStorageType
        {
            // The wrapper's storage type is converted to the FullMdm enum through EnumConverter on
            // every read, with nothing cached.
            get => Helpers.EnumConverter.ToObjectStorageType(WrapperFavoritesGroup.StorageType);
        }

        public override bool WrapperWriteAccess { get => WrapperFavoritesGroup.WriteAccess; }
        #endregion
        /// <summary>
        /// Hands the wrapped group, acting as a property-owner scope, to the registry, which
        /// enumerates the owners of type T inside it.
        /// </summary>
        public IEnumerable<T> GetEnumerable<T>() where T : class, Current.IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperFavoritesGroup);
        }

        [Attributes.GenerationOptions(Attributes.GenerationOptions.UseServerRealization)]
        public IEnumerable<Current.IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(
            bool simplify = false)
            where T : class, Current.IPropertyOwner
        {
            // Passes this adapter rather than the wrapped group, so the registry receives the
            // FullMdm-level scope; simplify is forwarded unchanged.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        [Attributes.GenerationOptions(Attributes.GenerationOptions.UseServerRealization)]
        public Current.IPropertyOwnerScope Except(Current.IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [Attributes.GenerationOptions(Attributes.GenerationOptions.UseServerRealization)]
        public Current.IPropertyOwnerScope Intersect(Current.IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [Attributes.GenerationOptions(Attributes.GenerationOptions.UseServerRealization)]
        public Current.IPropertyOwnerScope Union(Current.IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [Attributes.GenerationOptions(Attributes.GenerationOptions.UseServerRealization)]
        public Current.IPropertyOwnerScope LinkedWith(
            Current.IPropertyOwnerScope scope,
            Enums.LinkedWithOptions options)
        {
            throw new NotImplementedException();
        }

        public Common.Extensions.Model.IModelCollection<Current.IFavoritesGroup> FavoritesGroups
        {
            // Each read calls EnsureCollectionMember with the cached field by reference, so the
            // factory can store a member there and reuse it on later reads. The wrapper collection
            // and nameof(FavoritesGroups) identify what is being wrapped.
            get => Registry.Factory.EnsureCollectionMember<
                    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesGroup,
                    Current.IFavoritesGroup>(
                        ref _favoritesGroupsMember,
                        WrapperFavoritesGroup.FavoritesGroups,
                        this,
                        nameof(FavoritesGroups)).Collection;
        }
        public bool BelongsToCurrentUser { get => WrapperFavoritesGroup.BelongsToCurrentUser; }
        public Common.Extensions.Model.IModelCollection<Current.IAbleToBeFavorite> Favorites
        {
            // Uses the same caching path as FavoritesGroups, but with the favorites field and the
            // wrapper's Favorites collection.
            get => Registry.Factory.EnsureCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite,
                Current.IAbleToBeFavorite>(
                    ref _favoritesMember,
                    WrapperFavoritesGroup.Favorites,
                    this,
                    nameof(Favorites)).Collection;
        }

        [Attributes.MetaMemberType(Attributes.MemberTypes.Role)]
        public Current.IFavoritesCatalog ParentCatalog
        {
            // Rewraps the wrapper parent through the factory. The as cast yields null when the
            // created object is not an IFavoritesCatalog, so callers must allow for null.
            get => Registry.Factory.Create(WrapperFavoritesGroup.ParentCatalog)
                as Current.IFavoritesCatalog;
        }

        [Attributes.MetaMemberType(Attributes.MemberTypes.Role)]
        public Current.IFavoritesGroup ParentGroup
        {
            // Uses the same rewrapping as ParentCatalog, so the result is likewise null when the
            // created object is not an IFavoritesGroup.
            get => Registry.Factory.Create(WrapperFavoritesGroup.ParentGroup)
                as Current.IFavoritesGroup;
        }

        #endregion IFavoritesGroup implementation

        #region Wrapped objects implementation

        /// <summary>
        /// Set once in the constructor. Every wrapped-object property below returns this same
        /// instance under a different interface view.
        /// </summary>
        public Wrapper.Extensions.Model.Favorites. IFavoritesGroup WrapperFavoritesGroup { get; }

        /// <summary>
        /// These views return the wrapped group itself, with no conversion, so changes made through
        /// any view affect the same object.
        /// </summary>
        public Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup
        {
            get => WrapperFavoritesGroup;
        }

        public Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject
        {
            get => WrapperFavoritesGroup;
        }

        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
        {
            get => WrapperFavoritesGroup;
        }

        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName
        {
            get => WrapperFavoritesGroup;
        }

        public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription
        {
            get => WrapperFavoritesGroup;
        }

        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject
        {
            get => WrapperFavoritesGroup;
        }

        public Wrapper.Extensions.Model.Favorites.IFavoritesStructureItem WrapperFavoritesStructureItem
        {
            get => WrapperFavoritesGroup;
        }

        public Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner
        {
            get => WrapperFavoritesGroup;
        }

        public Wrapper.Extensions.Model.Scopes. IPropertyOwnerScope WrapperPropertyOwnerScope
        {
            get => WrapperFavoritesGroup;
        }

        #endregion Wrapped objects implementation

        public Current.IFavoritesGroup CreateFavoritesGroup(string? name, Guid? id = null)
        {
            // The wrapper creates the child group with the given name and optional id, and the
            // factory then wraps the result. The as cast gives null if the wrapped result is not
            // an IFavoritesGroup.
            Wrapper.Extensions.Model.Favorites.IFavoritesGroup resultObject =
                WrapperFavoritesGroup.CreateFavoritesGroup(name, id);
            return Registry.Factory.Create(resultObject) as Current.IFavoritesGroup;
        }

        public bool AddFavorite(Current.IAbleToBeFavorite ableToBeFavorite)
        {
            // The ?. operator means a null argument reaches the wrapper as null instead of
            // throwing here. The boolean returned comes straight from the wrapper.
            return WrapperFavoritesGroup.AddFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool RemoveFavorite(Current.IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesGroup.RemoveFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool IsThereFavoriteHereOrBelow(Current.IAbleToBeFavorite ableToBeFavorite)
        {
            // Unwraps the argument the same way as AddFavorite. The search through this group and
            // the groups below it is done by the wrapper.
            return WrapperFavoritesGroup
                .IsThereFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool RemoveFavoriteHereOrBelow(Current.IAbleToBeFavorite ableToBeFavorite)
        {
            // Removal here and below is delegated to the wrapper with the unwrapped favorite, and
            // a null argument is forwarded as null.
            return WrapperFavoritesGroup
                .RemoveFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public void Delete()
        {
            WrapperFavoritesGroup.Delete();
        }

        public bool Contains(Current.IPropertyOwner propertyOwner)
        {
            // Unwraps the owner to WrapperPropertyOwner before the check, so a null owner is
            // forwarded as null.
            return WrapperFavoritesGroup.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        [Attributes.MetaOperationOptions(Attributes.OperationOptions.Unsafe)]
        public void MoveTo(Current.IFavoritesStructureItem targetStructureItem)
        {
            // The target structure item is unwrapped to its wrapper counterpart, and the move
            // itself is performed by the wrapped group.
            WrapperFavoritesGroup.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public bool CanMoveTo(Current.IFavoritesStructureItem targetStructureItem)
        {
            // Uses the same unwrapping as MoveTo, so both calls judge the same wrapper target.
            return WrapperFavoritesGroup.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public Common.Extensions.Model.IModelCollection<T> ToCollection<T>()
            where T : class, Current.IPropertyOwner
        {
            // Follows the same registry path as GetEnumerable, but returns a model collection
            // instead of a lazy sequence.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperFavoritesGroup);
        }

        public override bool WrapperIsAlive()
        {
            // With ?. and ?? default, a null wrapped group yields false; otherwise the result is
            // the group's own IsAlive.
            return
                WrapperFavoritesGroup?.IsAlive ?? default;
        }

        public override void WrapperSignAllDerived()
        {
            // Base signing runs first, then the wrapped group's SignAllDerived. The ?. skips the
            // wrapper call when the group is null.
            base.WrapperSignAllDerived();

            WrapperFavoritesGroup?.SignAllDerived();
        }
    }
}
