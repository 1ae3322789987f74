/*
 * Declares element catalog lookups by uid and by reference, plus creation, update and deletion, on
 * top of the inherited locatable lookup.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element catalog data service of one user's API context.
/// </summary>
public interface IElementCatalogDataService : ILocateableDataService<IElementCatalog>
{
    Task<IElementCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    /// <summary>
    /// GetByReferenceAsync returns a list here, whereas the document catalog service returns a
    /// single catalog for the same request type.
    /// </summary>
    Task<List<IElementCatalog>> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IElementCatalog> CreateAsync(ICreateElementCatalogRequest request, CancellationToken cancellationToken = default);

    Task<IElementCatalog> UpdateAsync(IUpdateElementCatalogRequest request, CancellationToken cancellationToken = default);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);
}
