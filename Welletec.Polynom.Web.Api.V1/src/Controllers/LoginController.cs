/*
 * Handles sign-in, token refresh and sign-out, and reports the signed-in user, the current
 * storage, the storage definitions and the single sign-on settings. The class requires an
 * authenticated user, but the password sign-in, refresh, storage list and SSO actions opt out with
 * AllowAnonymous. The Windows sign-in instead requires the Negotiate scheme. Sign-in, refresh and
 * sign-out go through the injected sign-in service, while the info actions read from the api
 * object that GetApi returns or resolve a service from Services on demand.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Responses.Sso;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Sessions;
using Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;
using Welletec.Polynom.Web.Api.Identity.Services;
using Welletec.Polynom.Web.Conf;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// Signing in and out, the tokens, and what the signed-in user and storage are.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class LoginController : WebApiControllerBase
{
    private readonly SignInService _signInService;

    public LoginController(IPolynomAuthorizationService polynomAuthorizationService, SignInService signInService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
        _signInService = signInService;
    }

    [AllowAnonymous]
    [HttpPost("SignIn")]
    public async Task<IAuthResponse> SignIn(ISignInRequest request, CancellationToken cancellationToken)
    {
        // Password sign-in: the login and password come from the request. The false argument is
        // the flag that SignInBySystem sets to true.
        return await _signInService.SignInAsync(request, request.Login, request.Password, false, cancellationToken);
    }

    /// <summary>
    /// A Windows sign-in: the user is the one the Negotiate scheme authenticated.
    /// </summary>
    [Authorize(AuthenticationSchemes = "Negotiate")]
    [HttpPost("SignInBySystem")]
    public async Task<IAuthResponse> SignInBySystem(ISignInBySystemRequest request, CancellationToken cancellationToken)
    {
        // User.Identity?.Name yields null when there is no identity, and the password goes to the
        // service as an empty string.
        return await _signInService.SignInAsync(request, User.Identity?.Name, string.Empty, true, cancellationToken);
    }

    [AllowAnonymous]
    [HttpPatch("UpdateToken")]
    [Consumes("text/plain")]
    public async Task<IAuthResponse> UpdateToken([FromBody] string refreshToken, CancellationToken cancellationToken)
    {
        // The refresh token arrives as the raw text/plain body rather than as JSON, and no
        // signed-in user is required.
        return await _signInService.UpdateTokenAsync(refreshToken, cancellationToken);
    }

    [HttpDelete("SignOut")]
    public async Task SignOut(CancellationToken cancellationToken)
    {
        // GetApi is awaited first and its result handed to SignOutAsync, so sign-out acts on this
        // request's api object.
        await _signInService.SignOutAsync(await GetApi(cancellationToken), cancellationToken);
    }

    [HttpGet("CurrentUserInfo")]
    public async Task<IUser> CurrentUserInfo(CancellationToken cancellationToken)
    {
        return (await GetApi(cancellationToken)).CurrentUser;
    }

    [HttpGet("CurrentStorageInfo")]
    public async Task<IStorageInfo> CurrentStorageInfo(CancellationToken cancellationToken)
    {
        return (await GetApi(cancellationToken)).StorageInfo;
    }

    [AllowAnonymous]
    [HttpGet("StorageDefinitions")]
    public async Task<List<IStorageDefinition>> StorageDefinitions(CancellationToken cancellationToken)
    {
        // The storage service is resolved from Services on each call instead of being injected.
        // Each definition is mapped with ToStorageDefinition, so an empty list gives an empty
        // result.
        var definitions = await Services.GetRequiredService<PolynomStorageService>().GetSessionDefinitionsAsync(cancellationToken);
        return definitions.Select(definition => definition.ToStorageDefinition()).ToList();
    }

    [AllowAnonymous]
    [HttpGet("SsoInfo")]
    public ISsoSettingsResponse SsoInfo()
    {
        // Runs synchronously, reading the SSO settings from configuration and converting them to
        // the response type on every call.
        return Services.GetRequiredService<IConfiguration>().GetSsoConf().ToSsoSettingsResponse();
    }
}
