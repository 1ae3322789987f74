/*
 * Serves version 1 endpoints that report server-wide information: an about response, the
 * application server configuration and the list of web client plug-ins. Unlike the other
 * controllers here, it does not fetch an api object through GetApi. Instead it keeps the injected
 * common data service and awaits it directly in each action.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// What the server is: its versions, its application server, its web client's plug-ins.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class CommonController : WebApiControllerBase
{
    /// <summary>
    /// Assigned only in the constructor from dependency injection, so every action in this
    /// controller shares the same instance.
    /// </summary>
    private readonly ICommonDataService _commonDataService;

    public CommonController(IPolynomAuthorizationService polynomAuthorizationService, ICommonDataService commonDataService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
        _commonDataService = commonDataService;
    }

    /// <summary>
    /// Bound to POST like the rest of this API, though it only reads. ASP.NET Core binds the
    /// cancellation token to the request's abort signal, and the action passes it on to the
    /// service.
    /// </summary>
    [HttpPost("GetAbout")]
    public async Task<IAboutResponse> GetAbout(CancellationToken cancellationToken)
    {
        return await _commonDataService.About(cancellationToken);
    }

    [HttpPost("GetAppServerConfiguration")]
    public async Task<IAppServerConfiguration> GetAppServerConfiguration(CancellationToken cancellationToken)
    {
        return await _commonDataService.GetAppServerConfiguration(cancellationToken);
    }

    [HttpPost("GetPluginsList")]
    public async Task<List<IPluginInfoResponse>> GetPluginsList(CancellationToken cancellationToken)
    {
        return await _commonDataService.GetPluginsList(cancellationToken);
    }
}
