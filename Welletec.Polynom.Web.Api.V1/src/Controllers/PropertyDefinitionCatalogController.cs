/*
 * Exposes the property definition catalogue through three POST actions that all take the same
 * path: await GetApi with the request's cancellation token, take the catalogue data service from
 * the returned object, and return that service's result unchanged. The controller keeps no state
 * of its own, because each action awaits GetApi itself rather than reading a stored field. The
 * Authorize attribute makes ASP.NET Core challenge unauthenticated callers before any action runs.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The property definition catalogue.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class PropertyDefinitionCatalogController : WebApiControllerBase
{
    public PropertyDefinitionCatalogController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Get")]
    public async Task<IPropertyDefinitionCatalog> Get(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionCatalogDataService().GetAsync(cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IPropertyDefinitionCatalog> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionCatalogDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IPropertyDefinitionCatalog> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only the Id of the uid request is handed on, unlike GetById above, which passes the
        // whole request.
        return await api.GetPropertyDefinitionCatalogDataService().GetByUidAsync(request.Id, cancellationToken);
    }
}
