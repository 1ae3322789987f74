/*
 * Serves favourites groups for the current user: reading one group by identifier or GUID, listing
 * the catalog's top-level groups or a group's subgroups, and creating, renaming and deleting
 * groups. Each method looks the group up through Session.Objects and converts it with
 * FavoritesGroupMapper. Create, update and delete pass their body to Transaction with the session.
 * Deleting a group that cannot be found throws, unlike removal in the favourites item service.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IFavoritesGroup = Welletec.Polynom.Web.Api.Client.Interfaces.IFavoritesGroup;
using IFavoritesStructureItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesStructureItem;
using ApiFavoritesGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesGroup;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Favorites;

/// <summary>
/// Реализация сервиса
/// </summary>
public class FavoritesGroupDataService : BaseDataService<IFavoritesGroup>, IFavoritesGroupDataService
{
	/// <summary>
	/// Логгер
	/// </summary>
	public ILogger<FavoritesGroupDataService> Logger { get; }

	/// <inheritdoc />
	public FavoritesGroupDataService(ILogger<FavoritesGroupDataService> logger, ISession session) : base(session)
	{
		Logger = logger;
	}

	/// <summary>
	/// Used whenever a create request arrives without a name.
	/// </summary>
	private static readonly string DefaultGroupName = "Новая группа избранного";

	/// <inheritdoc />
	public override async Task<IFavoritesGroup> GetByIdAsync(IGetByIdRequest request,
		CancellationToken cancellationToken = default)
	{
		var result = await GetByIdentifierAsync<ApiFavoritesGroup>(request, group =>
			FavoritesGroupMapper.ToFavoritesGroup(group), cancellationToken);

		return result ??
		       throw DataNotFoundException.FavoritesGroup();
	}

	/// <inheritdoc />
	public async Task<IFavoritesGroup> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		// Guid.Parse throws a FormatException when the id is not a well-formed GUID, before any
		// lookup is made.
		var uid = Guid.Parse(request.Id);
		var group = Session.Objects.Get<ApiFavoritesGroup>(uid);
		if (group is null)
		{
			throw new DataNotFoundException();
		}

		return FavoritesGroupMapper.ToFavoritesGroup(group);
	}

	/// <inheritdoc />
	public async Task<List<IFavoritesGroup>> GetAllAsync(CancellationToken cancellationToken = default)
	{
		await Task.CompletedTask;

		var catalog = Session.SecurityManager.CurrentUser.Options.FavoritesCatalog;

		var result = new List<IFavoritesGroup>();
		// Only the catalog's direct groups are listed; nested groups are read one level at a time
		// through GetByGroupAsync.
		foreach (var group in catalog.FavoritesGroups)
		{
			var resultItem = FavoritesGroupMapper.ToFavoritesGroup(group);
			result.Add(resultItem);
		}

		return result;
	}

	/// <inheritdoc />
	public async Task<List<IFavoritesGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		var group = Session.Objects.Get<ApiFavoritesGroup>(request.ToApiIdentifier());
		if (group is null)
		{
			throw DataNotFoundException.FavoritesGroup();
		}

		var result = new List<IFavoritesGroup>();
		// Only the immediate subgroups are returned, not the favourite objects the group holds.
		foreach (var item in group.FavoritesGroups)
		{
			var resultItem = FavoritesGroupMapper.ToFavoritesGroup(item);
			result.Add(resultItem);
		}

		return result;
	}

	/// <inheritdoc />
	public async Task<IFavoritesGroup> CreateAsync(ICreateFavoritesGroupRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		return Transaction(Session, () =>
		{
			if (string.IsNullOrEmpty(request.Name))
			{
				// The default is written back into the request object itself, so the caller sees
				// the substituted name afterwards.
				request.Name = DefaultGroupName;
			}
			// The parent may be the catalog or another group, which is why the wider
			// structure-item type is requested.
			var group = Session.Objects.Get<IFavoritesStructureItem>(request.Parent.ToApiIdentifier());
			if (group is null)
			{
				throw DataNotFoundException.FavoritesItem();
			}

			var result = group.CreateFavoritesGroup(request.Name);
			return FavoritesGroupMapper.ToFavoritesGroup(result);
		});
	}

	/// <inheritdoc />
	public async Task<IFavoritesGroup> UpdateAsync(IUpdateFavoritesGroupRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		return Transaction(Session, () =>
		{
			var group = Session.Objects.Get<ApiFavoritesGroup>(request.ToApiIdentifier());
			if (group is null)
			{
				throw DataNotFoundException.FavoritesGroup();
			}

			// The name is assigned exactly as sent, with no fallback to the default name as in
			// CreateAsync.
			group.Name = request.Name;
			return FavoritesGroupMapper.ToFavoritesGroup(group);
		});
	}

	/// <summary>
	/// Shared by the single and batch delete methods; a group that cannot be found throws rather
	/// than being skipped.
	/// </summary>
	private void DeleteFavoriteGroup(IIdentifiableObject identifier)
	{
		var group = Session.Objects.Get<ApiFavoritesGroup>(identifier.ToApiIdentifier());
		if (group is null)
		{
			throw DataNotFoundException.FavoritesGroup();
		}

		group.Delete();
	}

	/// <inheritdoc />
	public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		Transaction(Session, () =>
		{
			DeleteFavoriteGroup(request);
		});
	}

	/// <inheritdoc />
	public async Task DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		Transaction(Session, () =>
		{
			// Groups are deleted in request order, and the first identifier that does not resolve
			// stops the loop with a not-found error.
			foreach (var identifier in request.Identifiers)
			{
				DeleteFavoriteGroup(identifier);
			}
		});
	}
}
