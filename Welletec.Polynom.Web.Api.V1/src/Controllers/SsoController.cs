/*
 * Returns the single sign-on settings through the external authorization data service of the api
 * object from GetApi. The action requires a signed-in caller and takes only the cancellation
 * token, which it forwards to the service.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The settings of the single sign-on server.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class SsoController : WebApiControllerBase
{
    public SsoController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetSettings")]
    public async Task<ISsoSettingsResponse> GetSettings(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetExternalAuthorizationDataService().GetSettings(cancellationToken);
    }
}
