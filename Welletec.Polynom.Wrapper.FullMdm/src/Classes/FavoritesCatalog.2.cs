/*
 * Exposes a properties-layer favorites catalog as a FullMdm catalog and property owner scope. The
 * constructor sets the viewpoint catalog logger, stores the wrapped catalog, subscribes to it and
 * assigns the identifier. Most members forward to the wrapped catalog, unwrapping API arguments
 * and wrapping results through the registry factory. Scope enumeration goes through the registry's
 * property owner scope registry. The two collection members are built lazily on first access and
 * then reused.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FavoritesCatalog : BaseCatalog, IFavoritesCatalog
    {
        /// <summary>
        /// Both collection members start null and are created at most once per instance by the
        /// FavoritesGroups and Favorites getters.
        /// </summary>
        private ICollectionWrappingMember<IFavoritesGroup> _favoritesGroupsMember;
        private ICollectionWrappingMember<IAbleToBeFavorite> _favoritesMember;
        public FavoritesCatalog(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesCatalog wrapperFavoritesCatalog,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper
            ) : base(wrapperFavoritesCatalog, registry, subscriptionsManager, objectIdMapper)
        {
            // The logger is set before anything else in the body; the catalog is stored next,
            // because the subscription and identifier both read it.
            Logger = Registry.EventLoggersSource.ViewpointCatalogLogger;
            WrapperFavoritesCatalog = wrapperFavoritesCatalog;

            MainPropertySubscriber.SubscribeTo(WrapperFavoritesCatalog);
            
            if (Enum.TryParse("FavoritesCatalog", out ObjectType ot))
            {
                Identifier = new ApiObjectIdentifier(ot, WrapperFavoritesCatalog.ObjectId);
            }
        }

        public override ObjectStorageType WrapperStorageType => WrapperFavoritesCatalog.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperFavoritesCatalog.WriteAccess;

        /// <summary>
        /// The scope set operations in this class always throw NotSupportedException.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
        {
            throw new NotSupportedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
        {
            throw new NotSupportedException();
        }


        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
        {
            throw new NotSupportedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Enumeration is delegated to the registry, keyed by the wrapped catalog rather than by
        /// this API object.
        /// </summary>
        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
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
        public IUserOptions UserOptions
        {
            // This is built through the factory on each read; the cast gives null if the result is
            // not an IUserOptions.
            get => Registry.Factory.Create(WrapperFavoritesCatalog.UserOptions) as IUserOptions;
        }
        /// <summary>
        /// The "??=" builds the collection member on the first read, bound to the wrapped
        /// FavoritesGroups and named after this property; later reads return the same member's
        /// Collection.
        /// </summary>
        public IModelCollection<IFavoritesGroup> FavoritesGroups => (_favoritesGroupsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesGroup, IFavoritesGroup>(WrapperFavoritesCatalog.FavoritesGroups, this, nameof(FavoritesGroups))).Collection;
        public bool BelongsToCurrentUser => WrapperFavoritesCatalog.BelongsToCurrentUser;
        public IModelCollection<IAbleToBeFavorite> Favorites => (_favoritesMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite, IAbleToBeFavorite>(WrapperFavoritesCatalog.Favorites, this, nameof(Favorites))).Collection;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesCatalog WrapperFavoritesCatalog { get; }
        /// <summary>
        /// Each of these properties returns the same wrapped catalog, typed as one of the wrapped
        /// interfaces it implements.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog => WrapperFavoritesCatalog;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperFavoritesCatalog;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperFavoritesCatalog;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesStructureItem WrapperFavoritesStructureItem => WrapperFavoritesCatalog;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperFavoritesCatalog;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperFavoritesCatalog;

        /// <summary>
        /// A null argument is passed on as null through the "?." access, so its handling is left to
        /// the wrapped catalog; the same holds for the three methods below.
        /// </summary>
        public bool AddFavorite(IAbleToBeFavorite ableToBeFavorite) => WrapperFavoritesCatalog.AddFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);

        public bool RemoveFavorite(IAbleToBeFavorite ableToBeFavorite) => WrapperFavoritesCatalog.RemoveFavorite(ableToBeFavorite?.WrapperAbleToBeFavorite);

        public bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite) => WrapperFavoritesCatalog.IsThereFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);

        public bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite) => WrapperFavoritesCatalog.RemoveFavoriteHereOrBelow(ableToBeFavorite?.WrapperAbleToBeFavorite);

        /// <summary>
        /// The group is created in the wrapped catalog first and only then wrapped by the factory;
        /// the cast gives null if the factory result is not an IFavoritesGroup.
        /// </summary>
        public IFavoritesGroup CreateFavoritesGroup(string name, Guid? id = null)
        {
            var tmp = WrapperFavoritesCatalog.CreateFavoritesGroup(name, id);
            return Registry.Factory.Create(tmp) as IFavoritesGroup;
        }

        /// <summary>
        /// The API property owner is unwrapped before the check, and a null owner passes null.
        /// </summary>
        public bool Contains(IPropertyOwner propertyOwner) => WrapperFavoritesCatalog.Contains(propertyOwner?.WrapperPropertyOwner);

        /// <summary>
        /// Like GetEnumerable, this is keyed by the wrapped catalog in the scope registry.
        /// </summary>
        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperFavoritesCatalog);
        }

        /// <summary>
        /// A null wrapped catalog is reported as not alive.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperFavoritesCatalog?.IsAlive ?? false;

        /// <summary>
        /// The base class signs its derived members before the wrapped catalog does.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperFavoritesCatalog?.SignAllDerived();
        }
    }
}
