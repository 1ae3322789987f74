/*
 * Reads the links of elements through three authorized POST endpoints that share one shape. Each
 * awaits GetApi with the request's cancellation token, takes the link data service from the
 * returned api object and hands it the request body unchanged. None of the endpoints creates or
 * deletes links.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The links of the elements.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class LinkController : WebApiControllerBase
{
    public LinkController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetByElement")]
    public async Task<List<ILink>> GetByElement(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDataService().GetByElementAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<ILink> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// Unlike the other two actions, this one returns ILinkedElement items rather than ILink,
    /// though it uses the same data service.
    /// </summary>
    [HttpPost("GetLinkedElements")]
    public async Task<List<ILinkedElement>> GetLinkedElements(ILinkedElementsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDataService().GetLinkedElementsAsync(request, cancellationToken);
    }
}
