/*
 * Exposes element-group operations as versioned POST actions that need an authorized caller. Each
 * action awaits GetApi from the base controller and takes the element-group data service from the
 * result. It then returns that service's answer unchanged. The request's cancellation token goes
 * into both awaits, so an aborted request can stop either step, and the controller keeps nothing
 * between calls.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The element groups of the element catalogs.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ElementGroupController : WebApiControllerBase
{
    /// <summary>
    /// Both dependencies go straight to the base class; this controller adds no fields of its own.
    /// </summary>
    public ElementGroupController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IElementGroup> Create(ICreateElementGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementGroupDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetElementGroupDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("GetByCatalog")]
    public async Task<List<IElementGroup>> GetByCatalog(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Lists the groups under the catalogue the identifier names; GetByGroup below takes the
        // same request type but asks the service for the groups under a group instead.
        return await api.GetElementGroupDataService().GetByCatalogAsync(request, cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IElementGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementGroupDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IElementGroup> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementGroupDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IElementGroup> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        // Because of the Consumes filter, ASP.NET Core turns away a request whose content type is
        // not application/xml with 415 before this runs; the bound string then goes to the service
        // without any check here.
        var api = await GetApi(cancellationToken);
        return await api.GetElementGroupDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IElementGroup> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike GetById, only the request's Id is handed on, not the request object itself.
        return await api.GetElementGroupDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The Produces filter makes the returned string go out as text/plain rather than as a JSON
        // string literal, so the client gets the location without surrounding quotes.
        return await api.GetElementGroupDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    [HttpPost("GetStatistics")]
    public async Task<IGroupStatistics> GetStatistics(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementGroupDataService().GetStatisticsAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IElementGroup> Update(IUpdateElementGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementGroupDataService().UpdateAsync(request, cancellationToken);
    }
}
