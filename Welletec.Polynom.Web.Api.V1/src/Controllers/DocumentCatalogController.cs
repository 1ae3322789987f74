/*
 * Exposes version 1 POST endpoints for document catalogs: finding them by id, uid, location and
 * reference, reading the default location, and updating them. Every action awaits GetApi with the
 * request's cancellation token, takes the document catalog data service from the returned api
 * object and forwards its input. The controller keeps no state between calls.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The document catalogs of the references.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class DocumentCatalogController : WebApiControllerBase
{
    public DocumentCatalogController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetById")]
    public async Task<IDocumentCatalog> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentCatalogDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IDocumentCatalog> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        // Consumes limits this action to requests whose Content-Type is application/xml; others
        // are rejected with 415 Unsupported Media Type. The body is read into the string by the
        // input formatter the app has registered for that media type.
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentCatalogDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByReference")]
    public async Task<IDocumentCatalog> GetByReference(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns one catalog for a reference, while ElementCatalogController.GetByReference
        // returns a list.
        return await api.GetDocumentCatalogDataService().GetByReferenceAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IDocumentCatalog> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only request.Id is passed on, so a request that binds to null throws here before the
        // service is reached.
        return await api.GetDocumentCatalogDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Produces fixes the response content type to text/plain, so the returned string is
        // written as it is rather than serialized as a JSON string.
        return await api.GetDocumentCatalogDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IDocumentCatalog> Update(IUpdateDocumentCatalogRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentCatalogDataService().UpdateAsync(request, cancellationToken);
    }
}
