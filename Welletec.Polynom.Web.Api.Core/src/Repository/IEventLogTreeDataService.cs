/*
 * Declares an event log tree that can be read as a whole or one node at a time. Both reads are
 * filtered by a string, TreeFilterOptions and an optional from/to range of unsigned 64-bit values.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The event log tree data service of one user's API context.
/// </summary>
public interface IEventLogTreeDataService : IDataService
{
    /// <summary>
    /// GetTreeAsync returns a single node and takes a refresh flag, while GetNodeAsync returns a
    /// page.
    /// </summary>
    Task<IEventLogTreeNode> GetTreeAsync(string filterString, ulong? from, ulong? to, bool refresh, TreeFilterOptions filterOptions, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IEventLogTreeNode>> GetNodeAsync(IIdentifiableObject nodeObject, string filterString, ulong? from, ulong? to, TreeFilterOptions filterOptions,
        int pageNumber, int pageSize, CancellationToken cancellationToken = default);
}
