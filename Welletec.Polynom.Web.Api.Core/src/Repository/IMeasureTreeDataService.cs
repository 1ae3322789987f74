/*
 * Declares paged access to the measure classification tree: the top level, one node's children,
 * and a single node looked up by id and type. Both list calls take page number, page size, filter
 * string and TreeFilterOptions, so a caller walking the tree passes the same filter again at every
 * level.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The measure tree data service of one user's API context.
/// </summary>
public interface IMeasureTreeDataService : IDataService
{
    Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationTreeAsync(int pageNumber, int pageSize, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, string filterString,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IMeasureTreeNode> GetMeasureClassificationTreeNodeAsync(int objectId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);
}
