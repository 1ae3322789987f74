/*
 * Manages the groups of the favourites catalogue through versioned POST actions that need an
 * authorized caller. Each action awaits GetApi, takes the favourites-group data service from the
 * result and returns what it returns; the controller keeps no state. Delete and DeleteMany are
 * separate actions, so several groups can be removed with one request rather than a loop of them.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The groups of the signed-in user's favourites catalogue.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class FavoritesGroupController : WebApiControllerBase
{
    public FavoritesGroupController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IFavoritesGroup> Create(ICreateFavoritesGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesGroupDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFavoritesGroupDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("DeleteMany")]
    public async Task DeleteMany(IDeleteManyRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // One service call covers every group the request lists; the controller does not split it.
        await api.GetFavoritesGroupDataService().DeleteManyAsync(request, cancellationToken);
    }

    [HttpPost("GetAll")]
    public async Task<List<IFavoritesGroup>> GetAll(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request, so every group the service exposes comes back, whereas GetByGroup
        // narrows the list to those under one group.
        return await api.GetFavoritesGroupDataService().GetAllAsync(cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IFavoritesGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesGroupDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IFavoritesGroup> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesGroupDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IFavoritesGroup> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole request goes to the service here, while the favourites-catalogue controller
        // passes only request.Id.
        return await api.GetFavoritesGroupDataService().GetByUidAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IFavoritesGroup> Update(IUpdateFavoritesGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the group as the service reports it after the change, so a client can use it
        // without reading it again.
        return await api.GetFavoritesGroupDataService().UpdateAsync(request, cancellationToken);
    }
}
