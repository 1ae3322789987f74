/*
 * Declares a favorites tree: a first level returned as a page, one node by identifier, and paged
 * children of a node, filtered by a string and TreeFilterOptions.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites tree data service of one user's API context.
/// </summary>
public interface IFavoritesTreeDataService : IDataService
{
    /// <summary>
    /// The first-level call takes no page number or size, whereas the children call does.
    /// </summary>
    Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesTreeAsync(FavoritesTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IFavoritesTreeNode> GetFavoritesTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, FavoritesTreeOptions options,
        string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);
}
