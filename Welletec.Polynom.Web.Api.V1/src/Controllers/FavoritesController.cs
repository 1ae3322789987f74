/*
 * Serves favourites items through versioned POST actions that need an authorized caller. Each
 * action awaits GetApi, forwards its request to the favourites data service and returns the result
 * unchanged. Single and batch forms sit side by side, Add with AddMany and Remove with RemoveMany,
 * and the controller does no looping itself, so a batch is one service call.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The signed-in user's favourites: the objects in the favourites catalogue and its groups.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class FavoritesController : WebApiControllerBase
{
    public FavoritesController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Add")]
    public async Task<IFavoritesItem> Add(IAddToRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesDataService().AddAsync(request, cancellationToken);
    }

    [HttpPost("AddMany")]
    public async Task<List<IFavoritesItem>> AddMany(IAddManyToRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the items as the service reports them; the controller neither checks the count
        // nor reorders the list.
        return await api.GetFavoritesDataService().AddManyAsync(request, cancellationToken);
    }

    [HttpPost("GetByCatalog")]
    public async Task<List<IFavoritesItem>> GetByCatalog(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Has no request parameter, unlike GetByGroup, so the service chooses the catalogue whose
        // items are listed.
        return await api.GetFavoritesDataService().GetByCatalogAsync(cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IFavoritesItem>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IClassifiableObject> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the favourite as an IClassifiableObject, not as the IFavoritesItem that Add and
        // the list calls give back.
        return await api.GetFavoritesDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("IsInFavorites")]
    public async Task<bool> IsInFavorites(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Answers membership with a plain bool, so a client need not fetch the lists and search
        // them.
        return await api.GetFavoritesDataService().IsInFavoritesAsync(request, cancellationToken);
    }

    [HttpPost("MoveToGroup")]
    public async Task MoveToGroup(IMoveToRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns nothing; a client that needs the moved item's new place must read it again, for
        // example through GetByGroup.
        await api.GetFavoritesDataService().MoveToGroupAsync(request, cancellationToken);
    }

    [HttpPost("Remove")]
    public async Task Remove(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFavoritesDataService().RemoveAsync(request, cancellationToken);
    }

    [HttpPost("RemoveMany")]
    public async Task RemoveMany(IRemoveManyRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFavoritesDataService().RemoveManyAsync(request, cancellationToken);
    }
}
