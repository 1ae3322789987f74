/*
 * Declares element group operations matching the document group service: lookups by uid, parent
 * group or catalog, statistics, and creation, update and deletion, each with a default token.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element group data service of one user's API context.
/// </summary>
public interface IElementGroupDataService : ILocateableDataService<IElementGroup>
{
    Task<IElementGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<List<IElementGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IElementGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Statistics come back as IGroupStatistics, the same type the document group service uses.
    /// </summary>
    Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IElementGroup> CreateAsync(ICreateElementGroupRequest request, CancellationToken cancellationToken = default);

    Task<IElementGroup> UpdateAsync(IUpdateElementGroupRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// DeleteAsync returns nothing, unlike CreateAsync and UpdateAsync, which return the group.
    /// </summary>
    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);
}
