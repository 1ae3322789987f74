/*
 * Adapts an underlying favorites-group object, held in WrapperFavoritesGroup, to the
 * IFavoritesGroup model API. Most members forward straight to that object. Model arguments are
 * unwrapped to their underlying counterparts before the call, and underlying results are wrapped
 * back through Registry.Factory. The constructor stores the underlying object, subscribes
 * MainPropertySubscriber to it at VeryHigh priority and sets Identifier. Child collections are
 * built lazily and cached, and scope queries go through Registry.PropertyOwnerScopeRegistry with
 * the underlying group as the scope.
 */
using System;
using System.Collections.Generic;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using IFavoritesGroupWrapper = Properties.Extensions.Model.Favorites.IFavoritesGroup;
    using IFavoritesStructureItemWrapper = Properties.Extensions.Model.Favorites.IFavoritesStructureItem;

    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FavoritesGroup : BaseGroup,
        IFavoritesGroup
    {
        /// <summary>
        /// Cached collection members stay null until FavoritesGroups or Favorites is first read,
        /// and are reused afterwards.
        /// </summary>
        private ICollectionWrappingMember<IFavoritesGroup> _favoritesGroupsMember;
        private ICollectionWrappingMember<IAbleToBeFavorite> _favoritesMember;

        public FavoritesGroup(IFavoritesGroupWrapper wrapperFavoritesGroup,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(wrapperFavoritesGroup, registry, subscriptionsManager, objectIdMapper)

        {
            // The property is set first because the subscription and the identifier below both
            // read it.
            WrapperFavoritesGroup = wrapperFavoritesGroup;
            MainPropertySubscriber.SubscribeTo(WrapperFavoritesGroup,
                new SubscriptionInfo(SubscriptionPriority.VeryHigh));

            // Identifier is only set when ObjectType has a member named exactly "FavoritesGroup";
            // otherwise it keeps whatever the base constructor left.
            if (Enum.TryParse("FavoritesGroup", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperFavoritesGroup.ObjectId);
            }
        }

        /// <summary>
        /// The underlying storage type is translated into this layer's ObjectStorageType by
        /// EnumConverter.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperFavoritesGroup.StorageType);
        public override bool WrapperWriteAccess => WrapperFavoritesGroup.WriteAccess;

        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // The underlying group, not this model object, is handed to the scope registry as the
            // scope to enumerate.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperFavoritesGroup);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
            where T : class, IPropertyOwner
        {
            // Unlike GetEnumerable, this passes the model object itself to the registry, and
            // simplify is forwarded unchanged.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options)
        {
            throw new NotImplementedException();
        }

        #region IFavoritesGroup Members
        /// <summary>
        /// The first read asks the factory for a collection member over the underlying
        /// FavoritesGroups, tagged with this owner and the property name, and stores it. Later
        /// reads return the Collection of that same member.
        /// </summary>
        public IModelCollection<IFavoritesGroup> FavoritesGroups => (_favoritesGroupsMember ??
                                                                     (_favoritesGroupsMember = Registry.Factory.CreateCollectionMember<IFavoritesGroupWrapper, IFavoritesGroup>(WrapperFavoritesGroup.FavoritesGroups, this, nameof(FavoritesGroups)))).Collection;

        public bool BelongsToCurrentUser => WrapperFavoritesGroup.BelongsToCurrentUser;

        /// <summary>
        /// Same lazy pattern as FavoritesGroups, mapping underlying favorites to model
        /// IAbleToBeFavorite items.
        /// </summary>
        public IModelCollection<IAbleToBeFavorite> Favorites => (_favoritesMember ??
                                                                 (_favoritesMember = Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Favorites.IAbleToBeFavorite, IAbleToBeFavorite>(WrapperFavoritesGroup.Favorites, this, nameof(Favorites)))).Collection;
        #endregion

        #region IFavoritesStructureItem Members
        /// <summary>
        /// Factory.Create wraps the underlying parent, and the as cast yields null when the wrapped
        /// object is not an IFavoritesCatalog.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IFavoritesCatalog ParentCatalog => Registry.Factory.Create(WrapperFavoritesGroup.ParentCatalog) as IFavoritesCatalog;

        /// <summary>
        /// Same as ParentCatalog, except the result must implement IFavoritesGroup or null is
        /// returned.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IFavoritesGroup ParentGroup => Registry.Factory.Create(WrapperFavoritesGroup.ParentGroup) as IFavoritesGroup;

        #endregion

        #region Wrapper Interfaces
        /// <summary>
        /// Every Wrapper* property below returns this one instance, typed as each underlying
        /// interface the base types and callers ask for.
        /// </summary>
        public IFavoritesGroupWrapper WrapperFavoritesGroup { get; }

        public Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup => WrapperFavoritesGroup;
        public Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperFavoritesGroup;
        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperFavoritesGroup;
        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperFavoritesGroup;
        public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperFavoritesGroup;
        public IDeleteable WrapperDeleteableApiObject => WrapperFavoritesGroup;
        public IFavoritesStructureItemWrapper WrapperFavoritesStructureItem => WrapperFavoritesGroup;
        public Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperFavoritesGroup;
        public Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperFavoritesGroup;
        #endregion

        /// <summary>
        /// The group is created on the underlying object, with id passed through as given, and the
        /// returned object is then wrapped by the factory.
        /// </summary>
        public IFavoritesGroup CreateFavoritesGroup(string name, Guid? id = null)
        {
            var result = WrapperFavoritesGroup.CreateFavoritesGroup(name, id);
            return Registry.Factory.Create(result) as IFavoritesGroup;
        }

        public bool AddFavorite(IAbleToBeFavorite ableToBeFavorite)
        {
            // A null argument reaches the underlying call as null through the ?. operator. The
            // boolean comes from the underlying object.
            return WrapperFavoritesGroup.AddFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool RemoveFavorite(IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesGroup.RemoveFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesGroup.IsThereFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        /// <summary>
        /// The same unwrapping applies to the other favorite methods: only the underlying favorite
        /// is passed on.
        /// </summary>
        public bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesGroup.RemoveFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public void Delete()
        {
            WrapperFavoritesGroup.Delete();
        }

        public bool Contains(IPropertyOwner propertyOwner)
        {
            // Membership is checked against the underlying property owner, and null is forwarded
            // as null.
            return WrapperFavoritesGroup.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        /// <summary>
        /// The method carries the Unsafe operation option, and the target is unwrapped to its
        /// underlying structure item.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void MoveTo(IFavoritesStructureItem targetStructureItem)
        {
            WrapperFavoritesGroup.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public bool CanMoveTo(IFavoritesStructureItem targetStructureItem)
        {
            return WrapperFavoritesGroup.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperFavoritesGroup);
        }

        /// <summary>
        /// A null underlying object is reported as not alive instead of throwing.
        /// </summary>
        public override bool WrapperIsAlive()
        {
            return WrapperFavoritesGroup?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base signing runs before the underlying group is signed.
            base.WrapperSignAllDerived();
            WrapperFavoritesGroup?.SignAllDerived();
        }
    }
}
