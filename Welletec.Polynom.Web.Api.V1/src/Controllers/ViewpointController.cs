/*
 * Exposes viewpoint operations as version 1 POST actions. Each action awaits GetApi from the base
 * class with the request's cancellation token, then passes its input unchanged to the matching
 * method of the object that GetViewpointDataService returns. The controller keeps no state of its
 * own: it fetches a fresh API object in every action, and the data service's return value becomes
 * the response body. Because of Authorize, ASP.NET Core turns away callers that are not
 * authenticated before any action runs.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The viewpoints of the viewpoint groups.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ViewpointController : WebApiControllerBase
{
    /// <summary>
    /// Both dependencies go straight to WebApiControllerBase, where GetApi lives; this controller
    /// adds no fields of its own.
    /// </summary>
    public ViewpointController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// Every action here answers POST only, the pure lookups included.
    /// </summary>
    [HttpPost("Create")]
    public async Task<IViewpoint> Create(ICreateViewpointRequest request, CancellationToken cancellationToken)
    {
        // GetApi must finish first, because the data service is reached only through the API
        // object it returns. ASP.NET Core binds the CancellationToken parameter to the request's
        // abort token, and the same token goes to both calls, so a dropped request cancels both
        // steps.
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("CreateWithValues")]
    public async Task<IViewpoint> CreateWithValues(ICreateViewpointWithValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().CreateWithValuesAsync(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Delete returns a plain Task, so a successful call yields an empty response with no body;
        // DeleteMany below returns the service's response object instead.
        await api.GetViewpointDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("DeleteMany")]
    public async Task<IDeleteManyResponse> DeleteMany(IDeleteManyRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().DeleteManyAsync(request, cancellationToken);
    }

    /// <summary>
    /// GetByElement and GetById take the same IGetByIdRequest, but this one returns a list of
    /// viewpoints while GetById returns a single one.
    /// </summary>
    [HttpPost("GetByElement")]
    public async Task<List<IViewpoint>> GetByElement(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().GetByElementAsync(request, cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IViewpoint>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IViewpoint> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IViewpoint> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        // Consumes limits this action to bodies declared as application/xml, and ASP.NET Core
        // answers any other content type with 415 before the action runs; the bound string reaches
        // GetByLocationAsync as is.
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IViewpoint> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike the other actions, this one forwards only request.Id, so GetByUidAsync never sees
        // the rest of the request object.
        return await api.GetViewpointDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Produces fixes the response type to text/plain, so the returned string is written as the
        // raw body. GetKkLocation below declares no content type, so its format follows content
        // negotiation.
        return await api.GetViewpointDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    [HttpPost("GetKkLocation")]
    public async Task<string> GetKkLocation(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().GetKkLocationAsync(request, cancellationToken);
    }

    [HttpPost("GetSerialNumbers")]
    public async Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // GetSerialNumbers, GetUsages and UpdateSerialNumbers call service methods without the
        // Async suffix, yet each is awaited here like the others.
        return await api.GetViewpointDataService().GetSerialNumbers(request, cancellationToken);
    }

    [HttpPost("GetTemplate")]
    public async Task<IPropertyOwnerResponse> GetTemplate(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().GetTemplateAsync(request, cancellationToken);
    }

    [HttpPost("GetUsages")]
    public async Task<List<IClassificationObject>> GetUsages(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().GetUsages(request, cancellationToken);
    }

    [HttpPost("LinkViewpointsToElement")]
    public async Task<List<IViewpoint>> LinkViewpointsToElement(ILinkViewpointsToElementRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Linking and unlinking both return the list of viewpoints that the service hands back.
        return await api.GetViewpointDataService().LinkViewpointsToElementAsync(request, cancellationToken);
    }

    [HttpPost("UnlinkViewpointsFromElement")]
    public async Task<List<IViewpoint>> UnlinkViewpointsFromElement(IUnlinkViewpointsFromElementRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().UnlinkViewpointsFromElementAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IViewpoint> Update(IUpdateViewpointRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointDataService().UpdateAsync(request, cancellationToken);
    }

    [HttpPost("UpdateSerialNumbers")]
    public async Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Like Delete, this action returns no value, so success is an empty response.
        await api.GetViewpointDataService().UpdateSerialNumbers(request, cancellationToken);
    }
}
