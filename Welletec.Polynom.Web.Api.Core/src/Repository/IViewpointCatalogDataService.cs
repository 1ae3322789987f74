using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint catalog data service of one user's API context.
/// </summary>
public interface IViewpointCatalogDataService : ILocateableDataService<IViewpointCatalog>
{
    Task<IViewpointCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<IViewpointCatalog> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IViewpointCatalog> UpdateAsync(IUpdateViewpointCatalogRequest request, CancellationToken cancellationToken = default);
}
