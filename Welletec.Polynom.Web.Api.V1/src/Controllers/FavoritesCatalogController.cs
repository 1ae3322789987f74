/*
 * Serves the favourites catalogue through versioned POST actions that need an authorized caller
 * and forward to the favourites-catalog data service obtained from GetApi. Export and Import carry
 * the catalogue as XML, converting between the service's string or byte form and the HTTP body;
 * the lookups return the service result unchanged.
 */
using System.Text;
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The signed-in user's favourites catalogue, its export and import.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class FavoritesCatalogController : WebApiControllerBase
{
    public FavoritesCatalogController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// The client reads the exported XML as the raw body.
    /// </summary>
    [DownloadFile]
    [HttpPost("Export")]
    public async Task<FileContentResult> Export(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The XML string is encoded as UTF-8 without a byte-order mark and held whole in memory; a
        // 10-character ASCII document becomes 10 bytes, while each non-ASCII character takes two
        // to four bytes.
        return File(Encoding.UTF8.GetBytes(await api.GetFavoritesCatalogDataService().ExportToXmlAsync(cancellationToken)), "application/xml");
    }

    [HttpPost("Get")]
    public async Task<IFavoritesCatalog> Get(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request, so the data service alone decides which catalogue comes back.
        return await api.GetFavoritesCatalogDataService().GetAsync(cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IFavoritesCatalog> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesCatalogDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IFavoritesCatalog> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only the request's Id is passed on, as in the element-group controller.
        return await api.GetFavoritesCatalogDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client sends the XML as the form's "file".
    /// </summary>
    [HttpPost("Import")]
    [Consumes("multipart/form-data")]
    public async Task<IImportFavoritesResponse> Import(IFormFile file, CancellationToken cancellationToken)
    {
        using var stream = new MemoryStream();
        // The whole upload is copied into memory before GetApi is awaited, so a large file is read
        // in full even if that call then fails; the service receives a byte array, not the stream.
        await file.CopyToAsync(stream, cancellationToken);
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesCatalogDataService().ImportFromXmlAsync(stream.ToArray(), cancellationToken);
    }
}
