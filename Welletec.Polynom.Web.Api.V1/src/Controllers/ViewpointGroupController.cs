/*
 * Exposes viewpoint group operations as version 1 POST actions. Like the viewpoint controller,
 * each action awaits GetApi with the request's cancellation token and passes its input unchanged
 * to the viewpoint group data service. No state is kept between calls, and Authorize makes ASP.NET
 * Core turn away unauthenticated callers before any action runs.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The viewpoint groups of the viewpoint catalogs: an action per public method of the viewpoint group data service.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ViewpointGroupController : WebApiControllerBase
{
    /// <summary>
    /// The constructor only forwards to the base; every action gets its API object from GetApi on
    /// each call, never from a field.
    /// </summary>
    public ViewpointGroupController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IViewpointGroup> Create(ICreateViewpointGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointGroupDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Delete returns no value, so a successful call gives an empty response.
        await api.GetViewpointGroupDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("GetByCatalog")]
    public async Task<List<IViewpointGroup>> GetByCatalog(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // GetByCatalog and GetByGroup take the same IIdentifierRequest and both return lists; the
        // route alone decides which kind of parent the identifier names.
        return await api.GetViewpointGroupDataService().GetByCatalogAsync(request, cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IViewpointGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointGroupDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IViewpointGroup> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointGroupDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The location is sent as the plain body, as to the other groups' routes.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IViewpointGroup> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only application/xml bodies reach this action, and ASP.NET Core answers any other
        // content type with 415; the bound string goes to GetByLocationAsync untouched.
        return await api.GetViewpointGroupDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IViewpointGroup> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only request.Id goes to GetByUidAsync; any other members of the request are not used
        // here.
        return await api.GetViewpointGroupDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    [HttpPost("GetStatistics")]
    public async Task<IGroupStatistics> GetStatistics(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The statistics come back as the service's IGroupStatistics object, unchanged.
        return await api.GetViewpointGroupDataService().GetStatisticsAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IViewpointGroup> Update(IUpdateViewpointGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetViewpointGroupDataService().UpdateAsync(request, cancellationToken);
    }
}
