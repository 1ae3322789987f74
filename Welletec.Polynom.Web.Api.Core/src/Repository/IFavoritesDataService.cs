/*
 * Declares the favorites list on top of the inherited id lookup of classifiable objects: reads by
 * group or for the whole catalog, adding one or many, removing one or many, moving items to a
 * group, and a membership check.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites data service of one user's API context.
/// </summary>
public interface IFavoritesDataService : IBaseDataService<IClassifiableObject>
{
    Task<List<IFavoritesItem>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<List<IFavoritesItem>> GetByCatalogAsync(CancellationToken cancellationToken);

    Task<IFavoritesItem> AddAsync(IAddToRequest request, CancellationToken cancellationToken);

    Task<List<IFavoritesItem>> AddManyAsync(IAddManyToRequest request, CancellationToken cancellationToken);

    Task RemoveAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task RemoveManyAsync(IRemoveManyRequest request, CancellationToken cancellationToken);

    Task MoveToGroupAsync(IMoveToRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// IsInFavoritesAsync is the only member with a default token; all the others require one.
    /// </summary>
    Task<bool> IsInFavoritesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);
}
