/*
 * Wraps the login endpoints as single HTTP calls on the injected HttpClient. These cover the
 * current session, sign-in, sign-out, SSO settings, storage definitions and token refresh.
 * Parameterless reads use GET and SignOut uses DELETE, and those builders clear Query so that no
 * part of BaseAddress's query string is sent. The sign-in calls POST a JSON body and keep any
 * BaseAddress query. UpdateToken alone sends raw text with PATCH. Nothing here stores the returned
 * tokens or sets request headers, so callers must keep the IAuthResponse themselves and pass its
 * refresh token back to UpdateToken.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class LoginApiClient : IDisposable
{
    /// <summary>
    /// Disposed together with this client, so the same HttpClient must not be shared with clients
    /// that outlive it.
    /// </summary>
    private readonly HttpClient _httpClient;

    public LoginApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    public async Task<IStorageInfo> CurrentStorageInfo(CancellationToken cancellationToken = default)
    {
        // Path replaces the base path entirely. The empty Query removes, for example, a trailing
        // ?x=1 from BaseAddress.
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/current-storage-info",
            Query = string.Empty
        };

        var response = await _httpClient.GetAsync(uriBuilder.Uri, cancellationToken);

        response.EnsureSuccessStatusCode();

        // Throws before this line on a non-2xx status, so an unauthenticated call surfaces as
        // HttpRequestException rather than as a null result.
        return await response.Content.ReadFromJsonAsync<IStorageInfo>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IUser> CurrentUserInfo(CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/current-user-info",
            Query = string.Empty
        };

        var response = await _httpClient.GetAsync(uriBuilder.Uri, cancellationToken);

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IUser>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IAuthResponse> SignIn(ISignInRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/sign-in"
        };

        // The credentials object is serialized with the shared options, and the request URI keeps
        // any BaseAddress query because Query is left untouched.
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IAuthResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IAuthResponse> SignInBySystem(ISignInBySystemRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/sign-in-by-system"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IAuthResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task SignOut(CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/sign-out",
            Query = string.Empty
        };

        // Sends DELETE with no body. Success is judged only by the status code, and the response
        // body is ignored.
        var response = await _httpClient.DeleteAsync(uriBuilder.Uri, cancellationToken);

        response.EnsureSuccessStatusCode();
    }

    public async Task<ISsoSettingsResponse> SsoInfo(CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/sso-info",
            Query = string.Empty
        };

        var response = await _httpClient.GetAsync(uriBuilder.Uri, cancellationToken);

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<ISsoSettingsResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<IStorageDefinition>> StorageDefinitions(CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/storage-definitions",
            Query = string.Empty
        };

        var response = await _httpClient.GetAsync(uriBuilder.Uri, cancellationToken);

        response.EnsureSuccessStatusCode();

        // Expects a JSON array. A literal null body returns a null list.
        return await response.Content.ReadFromJsonAsync<List<IStorageDefinition>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IAuthResponse> UpdateToken(string refreshToken, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/login/update-token"
        };

        // The refresh token travels as the raw text/plain body, not as JSON, so it is sent without
        // quotes or escaping. A null refreshToken makes StringContent throw ArgumentNullException
        // before any request is made.
        var content = new StringContent(refreshToken, Encoding.UTF8, "text/plain");

        var response = await _httpClient.PatchAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        // Returns the same IAuthResponse shape as both sign-in calls.
        return await response.Content.ReadFromJsonAsync<IAuthResponse>(PolynomJsonOptions.Options, cancellationToken);
    }
}
