/*
 * Serves the server description at a fixed path that any caller can read, signed in or not. It
 * goes straight to the injected common data service and never calls GetApi.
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
/// The routes outside the versioned ones: the server's description, asked before signing in.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class RootController : WebApiControllerBase
{
    private readonly ICommonDataService _commonDataService;

    public RootController(IPolynomAuthorizationService polynomAuthorizationService, ICommonDataService commonDataService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
        _commonDataService = commonDataService;
    }

    /// <summary>
    /// AllowAnonymous overrides the class-level Authorize. The leading slash makes the route
    /// absolute, so any controller-level route prefix is ignored.
    /// </summary>
    [AllowAnonymous]
    [HttpGet("/api/description")]
    public async Task<IWebServerDescription> GetDescription(CancellationToken cancellationToken)
    {
        return await _commonDataService.GetDescription(cancellationToken);
    }
}
