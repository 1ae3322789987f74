/*
 * Declares paged reads of a classification tree: the root level, the nodes under a reference
 * object, a single node, the children of a node, and a search for a node below a given parent. The
 * paged calls share ClassificationTreeOptions, a filter string and TreeFilterOptions, and return
 * IPaginatedList pages.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The classification tree data service of one user's API context.
/// </summary>
public interface IClassificationTreeDataService : IDataService
{
    Task<IPaginatedList<IClassificationTreeNode>> GetClassificationTreeAsync(ClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IClassificationTreeNode>> GetClassificationReferenceAsync(IIdentifiableObject referenceId, int pageNumber, int pageSize, ClassificationTreeOptions options,
        string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IClassificationTreeNode> GetClassificationNodeAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Besides pageNumber and pageSize, this call takes startIndex and endIndex, which no other
    /// paged call in this interface has.
    /// </summary>
    Task<IPaginatedList<IClassificationTreeNode>> GetClassificationNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, int startIndex, int endIndex,
        ClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes two identifiers: the parent to look under and the object to find.
    /// </summary>
    Task<IClassificationTreeNode> FindNodeAsync(IIdentifiableObject parentObject, IIdentifiableObject originalObject, CancellationToken cancellationToken = default);
}
