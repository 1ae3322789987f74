/*
 * Serves tool assemblies over one versioned POST action that needs an authorized user and a
 * validated request. The action checks authorization, gets the caller's Polynom API session and
 * leaves the search itself to that session's GetCompabilityObjects, only wrapping the returned
 * items in the response.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.ToolAssembly.Interfaces.Requests;
using Welletec.Polynom.ToolAssembly.Models.Response;
using Welletec.Polynom.ToolAssembly.Services;
using Welletec.Polynom.Web.Api.Plugins.AspNetCore;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.ToolAssembly.Controllers;

/// <summary>
/// Представляет контроллер сборок инструментов.
/// </summary>
[ApiVersion("1")]
[Authorize]
[RequestValidation]
public class ToolAssemblyController : WebApiPluginController
{
    /// <summary>
    /// Both arguments go straight to the base controller, which the action's authorization and
    /// session calls rely on.
    /// </summary>
    public ToolAssemblyController(IPluginAuthorizationService authorizationService, IServiceProvider services)
        : base(authorizationService, services)
    {
    }

    /// <summary>
    /// Возвращает сборки инструментов по связям заданного конца определения связи, отобранные по значениям свойств.
    /// </summary>
    [HttpPost("GetCompabilityObjects")]
    public async Task<ActionResult<GetCompabilityObjectsResponse>> GetCompabilityObjects(IGetCompabilityObjectsRequest request, CancellationToken cancellationToken)
    {
        // Authorization is checked before any session is looked up.
        CheckAuthorization();

        // A missing session becomes an UnauthorizedException, so the search never runs without
        // one.
        var session = await GetPolynomApiSession(cancellationToken) ?? throw new UnauthorizedException();

        // The request goes to the session unchanged.
        return new GetCompabilityObjectsResponse { Items = session.GetCompabilityObjects(request) };
    }
}
