/*
 * Presents a model-side favorites catalog as a FullMdm API catalog, forwarding each query and
 * change to the wrapped object and turning results back into API objects through the registry
 * factory. API arguments are unwrapped to their model counterparts with null-conditional access,
 * so a null argument reaches the model as null. Child groups and favorites are exposed as
 * collection members cached in soft references. Property-owner enumeration and collection building
 * are handed to the registry's scope registry. One wrapped object is returned under several
 * wrapper properties, one per model interface the catalog stands for.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using WrapperFavorites = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using WrapperScopes = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using WrapperCatalogization = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using WrapperBOSimpleProvider = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using WrapperPresentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FavoritesCatalog : BaseCatalog, IFavoritesCatalog
    {
        /// <summary>
        /// Passed by ref so EnsureCollectionMember can store the collection member it builds; held
        /// as soft references rather than strong fields.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IFavoritesGroup>> _favoritesGroupsMember;
        private SoftReference<ICollectionWrappingMember<IAbleToBeFavorite>> _favoritesMember;

        public FavoritesCatalog(WrapperFavorites.IFavoritesCatalog wrapperFavoritesCatalog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base(wrapperFavoritesCatalog, registry, subscriptionsManager, objectIdMapper)
        {
            Logger = Registry.EventLoggersSource.ViewpointCatalogLogger;
            WrapperFavoritesCatalog = wrapperFavoritesCatalog;
            // The subscription reads WrapperFavoritesCatalog, so it has to come after the
            // assignment above.
            MainPropertySubscriber.SubscribeTo(WrapperFavoritesCatalog);

            // If ObjectType lacks this name, TryParse fails and no identifier is set by this
            // constructor.
            if (Enum.TryParse("FavoritesCatalog", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperFavoritesCatalog.ObjectId);
            }
        }

        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperFavoritesCatalog.StorageType);

        public override bool WrapperWriteAccess => WrapperFavoritesCatalog.WriteAccess;

        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // The scope registry is given the wrapped model catalog, not this API object, as the
            // scope to enumerate.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperFavoritesCatalog);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Unlike GetEnumerable, this passes the API object itself to the registry together
            // with the simplify flag.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        [MetaMemberType(MemberTypes.Role)]
        public IUserOptions UserOptions => Registry.Factory.Create(WrapperFavoritesCatalog.UserOptions) as IUserOptions;

        /// <summary>
        /// Every read goes through EnsureCollectionMember with the cached reference, the model
        /// collection and this catalog as owner, then returns that member's Collection.
        /// </summary>
        public IModelCollection<IFavoritesGroup> FavoritesGroups => Registry.Factory.EnsureCollectionMember(ref _favoritesGroupsMember, WrapperFavoritesCatalog.FavoritesGroups, this).Collection;

        public bool BelongsToCurrentUser => WrapperFavoritesCatalog.BelongsToCurrentUser;

        public IModelCollection<IAbleToBeFavorite> Favorites => Registry.Factory.EnsureCollectionMember(ref _favoritesMember, WrapperFavoritesCatalog.Favorites, this).Collection;

        public WrapperFavorites.IFavoritesCatalog WrapperFavoritesCatalog { get; }

        /// <summary>
        /// These properties all return the same wrapped catalog, each typed as a different model
        /// interface.
        /// </summary>
        public WrapperCatalogization.IBaseCatalog WrapperBaseCatalog => WrapperFavoritesCatalog;

        public WrapperBOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperFavoritesCatalog;

        public WrapperPresentation.IAbleToHaveName WrapperAbleToHaveName => WrapperFavoritesCatalog;

        public WrapperFavorites.IFavoritesStructureItem WrapperFavoritesStructureItem => WrapperFavoritesCatalog;

        public WrapperCatalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperFavoritesCatalog;

        public WrapperScopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperFavoritesCatalog;

        /// <summary>
        /// If the argument is null, null is passed to the model; the boolean result comes from the
        /// model method alone, as in the three methods below.
        /// </summary>
        public bool AddFavorite(IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesCatalog.AddFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool RemoveFavorite(IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesCatalog.RemoveFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesCatalog.IsThereFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite)
        {
            return WrapperFavoritesCatalog.RemoveFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);
        }

        public IFavoritesGroup CreateFavoritesGroup(string name, Guid? id = null)
        {
            // The model creates the group; the factory then wraps it, and the cast yields null if
            // the wrapped result is not an IFavoritesGroup.
            var fromWrapper = WrapperFavoritesCatalog.CreateFavoritesGroup(name, id);
            return Registry.Factory.Create(fromWrapper) as IFavoritesGroup;
        }

        public bool Contains(IPropertyOwner propertyOwner)
        {
            // Membership is checked on the model owner, so an API owner is matched through its
            // WrapperPropertyOwner.
            return WrapperFavoritesCatalog.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            // Like GetEnumerable, this hands the wrapped model catalog, not this object, to the
            // scope registry.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperFavoritesCatalog);
        }

        /// <summary>
        /// A wrapped catalog that is not an IAbleToDie counts as not alive.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperFavoritesCatalog as IAbleToDie)?.IsAlive ?? false;

        /// <summary>
        /// Base signing runs first; the wrapped catalog is signed only when it is an IModelObject.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            (WrapperFavoritesCatalog as IModelObject)?.SignAllDerived();
        }
    }
}
