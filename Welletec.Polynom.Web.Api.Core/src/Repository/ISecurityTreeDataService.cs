/*
 * Declares reads of the security tree: a paged, filtered list of root nodes, one node by its
 * object, and a paged, filtered list of a node's children.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The security tree data service of one user's API context.
/// </summary>
public interface ISecurityTreeDataService : IDataService
{
    Task<IPaginatedList<ITreeNode>> GetRootNodeAsync(int pageNumber, int pageSize, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// The single-node read takes neither paging nor filter values.
    /// </summary>
    Task<ITreeNode> GetSecurityTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default);

    Task<IPaginatedList<ITreeNode>> GetSecurityTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, string filterString,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);
}
