/*
 * Declares a paged tree of the links of one element, addressed by integer ids. It offers a root
 * page for the element, a children page under a node of one link definition end, and a single-node
 * lookup.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element links tree data service of one user's API context.
/// </summary>
public interface IElementLinksTreeDataService : IDataService
{
    Task<IPaginatedList<ILinkTreeNode>> GetElementLinksTreeAsync(int elementId, string filterString, int pageNumber, int pageSize, ElementLinksTreeOptions options,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<ILinkTreeNode>> GetElementLinksTreeNodeChildrenAsync(int elementId, int linkDefinitionEndId, string filterString, IIdentifiableObject nodeObject,
        int pageNumber, int pageSize, ElementLinksTreeOptions options, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// The node is given as an object id plus an IdentifiableObjectType rather than as an
    /// IIdentifiableObject, together with the element and link definition end ids.
    /// </summary>
    Task<ILinkTreeNode> GetElementLinksTreeNodeAsync(int objectId, IdentifiableObjectType typeId, int elementId, int linkDefinitionEndId, CancellationToken cancellationToken = default);
}
