/*
 * Declares paged access to two trees of link scope nodes: the link definition classification tree,
 * and the tree of ends that a given element id can be linked to. Each tree has the same three
 * calls: fetch the top level, fetch one node by id and type, and fetch a node's children a page at
 * a time, with the filter string and TreeFilterOptions passed on each call.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link scopes tree data service of one user's API context.
/// </summary>
public interface ILinkScopesTreeDataService : IDataService
{
    /// <summary>
    /// The top-level call takes no page number or page size, unlike the children call below, yet
    /// still returns a paginated list.
    /// </summary>
    Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationTreeAsync(LinkDefClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<ILinkScopeTreeNode> GetLinkDefClassificationTreeNodeAsync(int objectId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);

    Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize,
        LinkDefClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// The filter string comes before the options here, the reverse of the classification tree
    /// calls above.
    /// </summary>
    Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsTreeAsync(int elementId, string filterString, LinkDefClassificationTreeOptions options,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<ILinkScopeTreeNode> GetElementLinkableEndsTreeNodeAsync(int objectId, IdentifiableObjectType typeId, int elementId, CancellationToken cancellationToken = default);

    Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int elementId, int pageNumber, int pageSize,
        string filterString, LinkDefClassificationTreeOptions options, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);
}
