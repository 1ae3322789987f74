/*
 * Looks up and updates the viewpoint catalogs over HTTP POST, by id, location, reference or uid,
 * and reads the default location. Every action awaits GetApi and then forwards to the viewpoint
 * catalog data service.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The viewpoint catalogs of the references.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ViewpointCatalogController : WebApiControllerBase
{
    public ViewpointCatalogController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetById")]
    public async Task<IViewpointCatalog> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole id request is forwarded, whereas GetByUid takes only its Id.
        return await api.GetViewpointCatalogDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IViewpointCatalog> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The bound string goes to the service as it is; a missing body reaches the service as
        // whatever the binder produced.
        return await api.GetViewpointCatalogDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByReference")]
    public async Task<IViewpointCatalog> GetByReference(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The reference is given as an identifier request and forwarded whole.
        return await api.GetViewpointCatalogDataService().GetByReferenceAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IViewpointCatalog> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointCatalogDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointCatalogDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IViewpointCatalog> Update(IUpdateViewpointCatalogRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The service's result is returned, so the client gets the updated catalog in the same
        // response.
        return await api.GetViewpointCatalogDataService().UpdateAsync(request, cancellationToken);
    }
}
