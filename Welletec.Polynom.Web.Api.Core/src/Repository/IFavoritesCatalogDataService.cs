/*
 * Declares the favorites catalog service for one user's API context: it fetches a catalog by uid
 * or with no argument, and exports it to XML or imports it from XML.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The favorites catalog data service of one user's API context.
/// </summary>
public interface IFavoritesCatalogDataService : IBaseDataService<IFavoritesCatalog>
{
    Task<IFavoritesCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<IFavoritesCatalog> GetAsync(CancellationToken cancellationToken = default);

    Task<string> ExportToXmlAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Import takes raw bytes, while export returns a string. Unlike the getters, both XML methods
    /// require a cancellation token.
    /// </summary>
    Task<IImportFavoritesResponse> ImportFromXmlAsync(byte[] xmlBytes, CancellationToken cancellationToken);
}
