/*
 * Exposes version 1 POST endpoints for element catalogs: creating, deleting and updating them,
 * finding them by id, uid, location and reference, and reading the default location. Every action
 * awaits GetApi with the request's cancellation token, takes the element catalog data service from
 * the returned api object and forwards its input. The controller holds no state, so each request
 * stands alone.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The element catalogs of the references.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ElementCatalogController : WebApiControllerBase
{
    public ElementCatalogController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IElementCatalog> Create(ICreateElementCatalogRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the new catalog as CreateAsync gives it; nothing in the request is checked in
        // this controller.
        return await api.GetElementCatalogDataService().CreateAsync(request, cancellationToken);
    }

    /// <summary>
    /// Returns nothing, so the client sees an empty success response once the service returns, and
    /// any failure propagates from it.
    /// </summary>
    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetElementCatalogDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IElementCatalog> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementCatalogDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IElementCatalog> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Consumes admits only requests with an application/xml Content-Type; other requests get
        // 415 and never reach GetApi.
        return await api.GetElementCatalogDataService().GetByLocationAsync(location, cancellationToken);
    }

    /// <summary>
    /// Unlike DocumentCatalogController.GetByReference, this returns a list, so one reference can
    /// yield several element catalogs or none.
    /// </summary>
    [HttpPost("GetByReference")]
    public async Task<List<IElementCatalog>> GetByReference(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementCatalogDataService().GetByReferenceAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IElementCatalog> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only request.Id is passed on, so a null request throws at this line before the service
        // is called.
        return await api.GetElementCatalogDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Produces fixes the content type to text/plain, so the string is written raw rather than
        // as a quoted JSON value.
        return await api.GetElementCatalogDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IElementCatalog> Update(IUpdateElementCatalogRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementCatalogDataService().UpdateAsync(request, cancellationToken);
    }
}
