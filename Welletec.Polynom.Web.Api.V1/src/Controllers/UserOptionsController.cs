/*
 * Reads and writes the signed-in user's options over HTTP POST. Get and
 * GetUserNotificationsOptions take no request body, and each action awaits GetApi before calling
 * the user options data service.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The signed-in user's options.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class UserOptionsController : WebApiControllerBase
{
    public UserOptionsController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Get")]
    public async Task<IUserOptions> Get(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // No identifier is sent, so which user's options come back is decided by the api that
        // GetApi returns.
        return await api.GetUserOptionsDataService().GetAsync(cancellationToken);
    }

    [HttpPost("GetUserNotificationsOptions")]
    public async Task<IUserNotificationsOptions> GetUserNotificationsOptions(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // This service method has no Async suffix but is still awaited, so its result is a task.
        return await api.GetUserOptionsDataService().GetUserNotificationsOptions(cancellationToken);
    }

    [HttpPost("GetUserOptionsForRestrictedList")]
    public async Task<IUserOptionsForRestrictedList> GetUserOptionsForRestrictedList(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The restricted-list options are read for the identifier in the request rather than for
        // the caller alone.
        return await api.GetUserOptionsDataService().GetUserOptionsForRestrictedListAsync(request, cancellationToken);
    }

    [HttpPost("SetUserNotificationsOptions")]
    public async Task SetUserNotificationsOptions(IUpdateUserNotificationsOptionsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole request is handed to the service, and the action returns no body when it
        // succeeds.
        await api.GetUserOptionsDataService().SetUserNotificationsOptions(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IUserOptions> Update(IUpdateUserOptionsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Update returns the stored options, so the client gets the saved state back without a
        // second Get.
        return await api.GetUserOptionsDataService().UpdateAsync(request, cancellationToken);
    }
}
