/*
 * Declares access to the scope classification tree, with each call driven by its own request type:
 * filter items, the paged top level, a single node, and a node's paged children.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The scope classification tree data service of one user's API context.
/// </summary>
public interface IScopeClassificationTreeDataService : IDataService
{
    /// <summary>
    /// The only call here whose token is required rather than optional.
    /// </summary>
    Task<IGetFilterItemsResponse> GetFilterItemsAsync(IScopeClassificationFilterItemsRequest request, CancellationToken cancellationToken);

    Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationTreeAsync(IScopeClassificationTreeRequest request, CancellationToken cancellationToken = default);

    Task<IClassificationTreeNode> GetScopeClassificationTreeNodeAsync(IScopeClassificationNodeRequest request, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationTreeNodeChildrenAsync(IScopeClassificationNodeChildrenRequest request, CancellationToken cancellationToken = default);
}
