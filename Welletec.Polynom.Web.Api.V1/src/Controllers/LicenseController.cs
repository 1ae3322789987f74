/*
 * Exposes the storage's licences through two authorized POST endpoints. Each endpoint first awaits
 * GetApi for the current request, then calls the licence data service on the api object it gets
 * back: one lists the licences, the other releases the one that a delete request names.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The licences taken on the storage.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class LicenseController : WebApiControllerBase
{
    public LicenseController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetAll")]
    public async Task<List<ILicense>> GetAll(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLicenseDataService().GetAsync(cancellationToken);
    }

    /// <summary>
    /// Returns no body, and the whole delete request goes to ReleaseAsync unchanged.
    /// </summary>
    [HttpPost("Release")]
    public async Task Release(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLicenseDataService().ReleaseAsync(request, cancellationToken);
    }
}
