/*
 * Declares a paged formula tree: a root page, one node by identifier, and a children page for a
 * node. These share FormulaTreeOptions, a filter string and TreeFilterOptions, and return plain
 * ITreeNode values.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The formula tree data service of one user's API context.
/// </summary>
public interface IFormulaTreeDataService : IDataService
{
    Task<IPaginatedList<ITreeNode>> GetFormulaTreeAsync(int pageNumber, int pageSize, FormulaTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    /// <summary>
    /// The single-node lookup takes no options or filter.
    /// </summary>
    Task<ITreeNode> GetFormulaTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default);

    Task<IPaginatedList<ITreeNode>> GetFormulaTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, FormulaTreeOptions options,
        string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);
}
