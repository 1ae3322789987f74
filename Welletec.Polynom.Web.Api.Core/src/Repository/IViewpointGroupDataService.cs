/*
 * Declares viewpoint group operations on top of the locateable base: a read by uid, lists by
 * parent group or by catalog, statistics, creation, update and deletion.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint group data service of one user's API context.
/// </summary>
public interface IViewpointGroupDataService : ILocateableDataService<IViewpointGroup>
{
    Task<IViewpointGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<List<IViewpointGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IViewpointGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Statistics come back as a separate IGroupStatistics object for the requested group.
    /// </summary>
    Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IViewpointGroup> CreateAsync(ICreateViewpointGroupRequest request, CancellationToken cancellationToken = default);

    Task<IViewpointGroup> UpdateAsync(IUpdateViewpointGroupRequest request, CancellationToken cancellationToken = default);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);
}
