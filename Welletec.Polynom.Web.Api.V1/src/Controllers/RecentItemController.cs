/*
 * Keeps the list of recently opened objects by forwarding add, remove and list requests to the
 * recent item data service, each after awaiting GetApi with the request's token.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The objects the signed-in user opened last.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class RecentItemController : WebApiControllerBase
{
    public RecentItemController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task Create(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The Create route forwards to AddRecentItem and Delete forwards to RemoveRecentItem, so
        // the route names do not match the service methods.
        await api.GetRecentItemDataService().AddRecentItem(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetRecentItemDataService().RemoveRecentItem(request, cancellationToken);
    }

    [HttpPost("Get")]
    public async Task<List<IRecentItem>> Get(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no body, so no parameter here chooses whose items come back.
        return await api.GetRecentItemDataService().GetRecentItems(cancellationToken);
    }
}
