/*
 * Declares paged access to the property definition classification tree: the top level, a node's
 * children, and a single node by id and type. Both list calls take
 * PropDefClassificationTreeOptions, a filter string and TreeFilterOptions alongside page number
 * and size.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The prop def classification tree data service of one user's API context.
/// </summary>
public interface IPropDefClassificationTreeDataService : IDataService
{
    Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationTreeAsync(int pageNumber, int pageSize, PropDefClassificationTreeOptions options, string filterString,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize,
        PropDefClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// The single-node lookup takes neither options nor filters.
    /// </summary>
    Task<IPropertyTreeNode> GetPropDefClassificationTreeNodeAsync(int objectId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);
}
