using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document catalog data service of one user's API context.
/// </summary>
public interface IDocumentCatalogDataService : ILocateableDataService<IDocumentCatalog>
{
    Task<IDocumentCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<IDocumentCatalog> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IDocumentCatalog> UpdateAsync(IUpdateDocumentCatalogRequest request, CancellationToken cancellationToken = default);
}
