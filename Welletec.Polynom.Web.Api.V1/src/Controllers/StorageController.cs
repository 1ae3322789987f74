/*
 * Reads and writes the storage settings through the storage data service of the api object that
 * each action gets from GetApi. SetStorageSettings forwards the whole request and returns the same
 * response type as GetStorageSettings, so both routes give the client one settings shape.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The settings of the storage.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class StorageController : WebApiControllerBase
{
    public StorageController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetStorageSettings")]
    public async Task<IStorageSettingsResponse> GetStorageSettings(CancellationToken cancellationToken)
    {
        // Takes no request; only the cancellation token reaches the service.
        var api = await GetApi(cancellationToken);
        return await api.GetStorageDataService().GetStorageSettings(cancellationToken);
    }

    [HttpPost("SetStorageSettings")]
    public async Task<IStorageSettingsResponse> SetStorageSettings(ISetStorageSettingsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetStorageDataService().SetStorageSettings(request, cancellationToken);
    }
}
