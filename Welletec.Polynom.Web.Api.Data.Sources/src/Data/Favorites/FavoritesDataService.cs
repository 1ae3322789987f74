/*
 * Serves the current user's favourites: reading what a catalog or group holds, adding objects to
 * it, removing them, moving them between groups and checking whether an object is a favourite.
 * Reads fetch objects through Session.Objects, map them with FavoritesItemMapper, then fill in
 * each item's owner and the path built by GetPath. Writes pass their body and the session to
 * Transaction. The single and batch remove methods both go through DeleteFavoriteObject, so they
 * treat groups and ordinary objects the same way. The await Task.CompletedTask lines only give the
 * methods an asynchronous form; the work itself runs synchronously.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using IFavoritesStructureItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesStructureItem;
using IFavoritesCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesCatalog;
using IFavoritesGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesGroup;
using TypeId = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Favorites;

/// <summary>
/// Реализация сервиса
/// </summary>
public class FavoritesDataService : BaseDataService<Welletec.Polynom.Web.Api.Client.Interfaces.IClassifiableObject>, IFavoritesDataService
{
	/// <inheritdoc />
	public FavoritesDataService(ILogger<FavoritesDataService> logger, ISession session) : base(session) {}

	/// <inheritdoc />
	public override async Task<Welletec.Polynom.Web.Api.Client.Interfaces.IClassifiableObject> GetByIdAsync(IGetByIdRequest request,
		CancellationToken cancellationToken = default)
	{
		// Reads the object as a favourites catalog or group, so an identifier of any other kind yields
		// null and is reported as a missing favourites item.
		var result = await GetByIdentifierAsync<IFavoritesStructureItem>(request, group =>
			ClassifiableObjectMapper.ToClassifiableObject(group), cancellationToken);

		return result ??
		       throw DataNotFoundException.FavoritesItem();
	}

	/// <summary>
	/// Получить иерархию группы с избранными объектами
	/// </summary>
	public static List<INamedObject> GetPath(IFavoritesStructureItem apiFavoritesStructureItem)
	{
		List<INamedObject> path;
		// A group supplies its own ancestor chain through GetPath, while any other structure item,
		// such as the catalog itself, is mapped on its own as a one-level path.
		if (apiFavoritesStructureItem is IFavoritesGroup favoritesGroup)
		{
			path = PathMapper.Map(favoritesGroup.GetPath());
		}
		else
		{
			path = PathMapper.Map(apiFavoritesStructureItem);
		}

		// The catalog entry may have no stored name, so it gets the localized catalog name; for
		// example, a path of an unnamed catalog and group "A" comes back as the localized name
		// followed by "A".
		var root = path.FirstOrDefault(x => (TypeId)x.TypeId == TypeId.FavoritesCatalog);
		if (root is not null && string.IsNullOrEmpty(root.Name))
		{
			root.Name = UiStrings.FavoritesCatalogName;
		}

		return path;
	}

	/// <inheritdoc />
	public async Task<List<IFavoritesItem>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		// Only a favourites group is accepted here; an identifier for the catalog or for any other
		// object yields null and ends in a not-found error.
		var group = Session.Objects.Get<IFavoritesGroup>(request.ToApiIdentifier());
		if (group is null)
		{
			throw DataNotFoundException.FavoritesGroup();
		}

		var result = new List<IFavoritesItem>();
		foreach (var item in group.Favorites)
		{
			var favoritesItem = FavoritesItemMapper.ToFavoritesItem(item);

			favoritesItem.OwnerGroup = request;
			// Every item gets the same path, because the path is computed from the group and not
			// from the item.
			favoritesItem.Path = GetPath(group);

			result.Add(favoritesItem);
		}

		return result;
	}

	/// <inheritdoc />
	public async Task<List<IFavoritesItem>> GetByCatalogAsync(CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		// The catalog comes from the current user's options and not from the request, so this
		// lists only the signed-in user's top-level favourites.
		var catalog = Session.SecurityManager.CurrentUser.Options.FavoritesCatalog;
		var result = new List<IFavoritesItem>();
		foreach (var item in catalog.Favorites)
		{
			var favoritesItem = FavoritesItemMapper.ToFavoritesItem(item);
			// No request identifier exists here, so the owner is built from the catalog's own id,
			// with its object type cast to the contract enum.
			favoritesItem.OwnerGroup = IdentifiableObject.Create(catalog.ObjectId, (Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums.IdentifiableObjectType)catalog.ObjectType);
			favoritesItem.Path = GetPath(catalog);

			result.Add(favoritesItem);
		}

		return result;
	}

	/// <inheritdoc />
	public async Task<IFavoritesItem> AddAsync(IAddToRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		return Transaction(Session, () =>
		{
			// The owner may be either the catalog or a group, hence the wider structure-item type;
			// an item that cannot be made a favourite resolves to null and is rejected as a bad
			// request.
			var group = Session.Objects.Get<IFavoritesStructureItem>(request.Owner.ToApiIdentifier());
			var item = Session.Objects.Get<IAbleToBeFavorite>(request.Item.ToApiIdentifier());
			if (item is null)
			{
				throw new BadRequestException();
			}

			group!.AddFavorite(item);

			var result = FavoritesItemMapper.ToFavoritesItem(item);
			result.OwnerGroup = request.Owner;
			result.Path = GetPath(group);
			return result;
		});
	}

	/// <inheritdoc />
	public async Task<List<IFavoritesItem>> AddManyAsync(IAddManyToRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		return Transaction(Session, () =>
		{
			var group = Session.Objects.Get<IFavoritesStructureItem>(request.Owner.ToApiIdentifier());
			List<IFavoritesItem> result = [];
			// Items are added in request order, and the loop stops with a bad request at the first
			// identifier that does not resolve to a favourite-capable object.
			foreach (var identifier in request.Items)
			{
				var item = Session.Objects.Get<IAbleToBeFavorite>(identifier.ToApiIdentifier());
				if (item is null)
				{
					throw new BadRequestException();
				}

				group!.AddFavorite(item);

				var resultItem = FavoritesItemMapper.ToFavoritesItem(item);
				resultItem.OwnerGroup = request.Owner;
				resultItem.Path = GetPath(group);

				result.Add(resultItem);
			}

			return result;
		});
	}

	private void DeleteFavoriteObject(IIdentifiableObject identifier)
	{
		// The request's type id decides the branch: a group identifier deletes the group itself,
		// and any other identifier is treated as a favourited object.
		if ((TypeId)identifier.TypeId == TypeId.FavoritesGroup)
		{
			var group = Session.Objects.Get<IFavoritesGroup>(identifier.ToApiIdentifier());
			if (group is null)
			{
				// A missing group or object is ignored rather than reported, so removing something
				// already gone does not fail the request or the rest of a batch.
				return;
			}

			group.Delete();
		}
		else
		{
			var item = Session.Objects.Get<IAbleToBeFavorite>(identifier.ToApiIdentifier());
			if (item is null)
			{
				return;
			}

			// The object is removed from the user's catalog wherever it sits, at the top level or
			// in any nested group, and not only from one group.
			if (item.IsInFavorites)
			{
				Session.SecurityManager.CurrentUser.Options.FavoritesCatalog?.RemoveFavoriteHereOrBelow(item);
			}
		}
	}

	/// <inheritdoc />
	public async Task RemoveAsync(IIdentifierRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		Transaction(Session, () =>
		{
			DeleteFavoriteObject(request);
		});
	}

	/// <inheritdoc />
	public async Task RemoveManyAsync(IRemoveManyRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		Transaction(Session, () =>
		{
			foreach (var identifier in request.Identifiers)
			{
				DeleteFavoriteObject(identifier);
			}
		});
	}

	/// <inheritdoc />
	public async Task MoveToGroupAsync(IMoveToRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		// Moving an object onto itself is refused before any lookup takes place.
		if (request.Item.Equals(request.Owner))
		{
			throw new AppException("Операция запрещена.");
		}

		Transaction(Session, () =>
		{
			var group = Session.Objects.Get<IFavoritesStructureItem>(request.Owner.ToApiIdentifier());
			if (group is null)
			{
				throw DataNotFoundException.FavoritesItem();
			}

			// Groups are moved as whole subtrees through the group's own MoveTo, while other
			// objects go through their favourite interface.
			if ((TypeId)request.Item.TypeId == TypeId.FavoritesGroup)
			{
				var newGroup = Session.Objects.Get<IFavoritesGroup>(request.Item.ToApiIdentifier());
				if (newGroup is null)
				{
					throw DataNotFoundException.FavoritesGroup();
				}

				newGroup.MoveTo(group);
			}
			else
			{
				var item = Session.Objects.Get(request.Item.ToApiIdentifier());
				if (item is null)
				{
					throw DataNotFoundException.FavoritesItem();
				}

				// An object that exists but is not in favourites, or cannot be a favourite, is
				// left as it is and the call still succeeds.
				if (item is IAbleToBeFavorite itemObject && itemObject.IsInFavorites)
				{
					itemObject.MoveTo(group);
				}
			}
		});
	}

	/// <inheritdoc />
	public async Task<bool> IsInFavoritesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// Unlike the remove methods, a missing object here throws instead of returning false.
		var item = Session.Objects.Get<IAbleToBeFavorite>(request.ToApiIdentifier());
		if (item is null)
		{
			throw DataNotFoundException.AbleToBeFavorite();
		}

		return item.IsInFavorites;
	}
}
