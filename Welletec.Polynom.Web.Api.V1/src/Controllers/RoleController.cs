/*
 * Exposes the storage's roles over HTTP POST to signed-in callers. Each action awaits GetApi with
 * the request's cancellation token and then reads through the role data service of the api object
 * it returns. The controller keeps no state of its own.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The storage's roles.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class RoleController : WebApiControllerBase
{
    public RoleController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetAll")]
    public async Task<List<IRole>> GetAll(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetRoleDataService().GetAllAsync(cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IRole> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetRoleDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IRole> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike GetById, only the request's Id is handed on, so no other field of the request has
        // any effect on this lookup.
        return await api.GetRoleDataService().GetByUidAsync(request.Id, cancellationToken);
    }
}
