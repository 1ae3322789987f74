/*
 * Declares paged queries that return applicable tree nodes for two searches. The first search is
 * driven by a search area, a complex condition and property values. The second is driven by an
 * element id and a link definition end id. Each search has a top-level form and a children form.
 * The children form repeats the top-level inputs and adds the node object plus page number, page
 * size, and a start and end index.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The search tree data service of one user's API context.
/// </summary>
public interface ISearchTreeDataService : IDataService
{
    Task<IPaginatedList<IApplicableTreeNode>> GetSearchResultAsync(IIdentifiableObject requestSearchArea, IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values,
        ClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// The interface sets no rule between the page pair and the index pair; both reach the
    /// implementation as given.
    /// </summary>
    Task<IPaginatedList<IApplicableTreeNode>> GetSearchResultNodeChildrenAsync(IIdentifiableObject nodeObject, IIdentifiableObject requestSearchArea,
        IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber, int pageSize, int startIndex, int endIndex,
        ClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElementsAsync(int elementId, int linkDefinitionEndId, ClassificationTreeOptions options, string filterString,
        TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElementsNodeChildrenAsync(IIdentifiableObject nodeObject, int elementId, int linkDefinitionEndId, int pageNumber,
        int pageSize, int startIndex, int endIndex, ClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);
}
