/*
 * Declares two parallel paged trees of concepts, one for classification and one for property
 * sources. Each tree has a root page, a children page for a node and a single-node lookup. Both
 * return IConceptTreeNode and take a filter string with TreeFilterOptions, but each tree has its
 * own options type.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The concept tree data service of one user's API context.
/// </summary>
public interface IConceptTreeDataService : IDataService
{
    /// <summary>
    /// Only this root call of the classification tree has no default for its token; the other five
    /// members give it one.
    /// </summary>
    Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationTreeAsync(int pageNumber, int pageSize, ConceptClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken);

    Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, ConceptClassificationTreeOptions options,
        string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// Single-node lookups take no paging or filter arguments.
    /// </summary>
    Task<IConceptTreeNode> GetConceptClassificationTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceTreeAsync(int pageNumber, int pageSize, ConceptPropertySourcesTreeOptions options, string filterString,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, ConceptPropertySourcesTreeOptions options,
        string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IConceptTreeNode> GetConceptPropertySourceTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default);
}
