/*
 * Creates, reads, updates and deletes the storage's permissions and lists their items, behind
 * authorization. Each action awaits GetApi and calls the permission data service of the returned
 * api object, passing either the whole request or just the fields the service method takes.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The storage's permissions and what the roles are given of them.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class PermissionController : WebApiControllerBase
{
    public PermissionController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IPermission> Create(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request body, so the service alone sets the new permission's contents.
        return await api.GetPermissionDataService().CreateAsync(cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only ObjectId is taken from the delete request.
        await api.GetPermissionDataService().DeleteAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("GetAll")]
    public async Task<List<IPermission>> GetAll(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPermissionDataService().GetAllAsync(cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IPermission> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPermissionDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByLogin")]
    public async Task<List<IPermission>> GetByLogin(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes only the token, so any login this uses must come from the data service obtained
        // through this request's api object, not from the caller's body.
        return await api.GetPermissionDataService().GetByLoginAsync(cancellationToken);
    }

    [HttpPost("GetItemsById")]
    public async Task<List<IPermissionItem>> GetItemsById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike GetById, which forwards the whole request, this unpacks ObjectId and TypeId. The
        // service method has no Async suffix but is still awaited.
        return await api.GetPermissionDataService().GetItemsById(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IPermission> Update(IUpdatePermissionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the permission as the service hands it back after the update.
        return await api.GetPermissionDataService().UpdateAsync(request, cancellationToken);
    }
}
