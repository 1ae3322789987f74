/*
 * Attaches the stored bearer access token to outgoing requests and, when a response comes back
 * 401, asks the token refresher for new tokens and sends a copy of the request once more. Two
 * request option flags steer this: a public one that callers set to send without the header, and a
 * private one that marks the copy so that a second 401 is returned as it is. No retry happens when
 * RefreshOnUnauthorized is off, no refresher is set, the refresh fails or throws, or the path
 * contains the login fragment.
 */
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Welletec.Polynom.Web.Api.Client.Auth;

public sealed class AuthorizationMessageHandler : DelegatingHandler
{
    private const string AuthorizationScheme = "Bearer";
    private const string LoginPathFragment = "/api/v1/login/";

    public static readonly HttpRequestOptionsKey<bool> SkipAuthorizationKey =
        new("PolynomSkipAuthorization");

    /// <summary>
    /// Set only on the retry copy, so CanRetry refuses a second refresh for it.
    /// </summary>
    private static readonly HttpRequestOptionsKey<bool> RefreshAttemptedKey =
        new("PolynomRefreshAttempted");

    private readonly ITokenStorage _tokenStorage;
    private readonly PolynomApiClientOptions _options;
    private readonly ILogger<AuthorizationMessageHandler>? _logger;
    /// <summary>
    /// Can be set after construction; while it is null, a 401 goes back to the caller unchanged.
    /// </summary>
    public ITokenRefresher? TokenRefresher { get; set; }

    public AuthorizationMessageHandler(
        ITokenStorage tokenStorage,
        IOptions<PolynomApiClientOptions> options,
        ITokenRefresher? tokenRefresher = null,
        ILogger<AuthorizationMessageHandler>? logger = null)
    {
        _tokenStorage = tokenStorage;
        _options = options.Value;
        TokenRefresher = tokenRefresher;
        _logger = logger;
    }

    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request, CancellationToken cancellationToken)
    {
        ApplyAuthorizationHeader(request);

        HttpResponseMessage response = await base.SendAsync(request, cancellationToken);
        if (CanRetry(response, request))
        {
            _logger?.LogDebug("Received 401. Attempting token refresh and single retry.");

            if (await TryRefreshAsync(cancellationToken))
            {
                // The 401 is disposed only after a successful refresh; if the refresh fails, the
                // original response is returned instead.
                response.Dispose();
                HttpRequestMessage retry = await CloneRequestAsync(request, cancellationToken);
                retry.Options.Set(RefreshAttemptedKey, true);
                // The copy carries the old Authorization header, and this call replaces it with
                // the refreshed token.
                ApplyAuthorizationHeader(retry);

                return await base.SendAsync(retry, cancellationToken);
            }
        }

        return response;
    }

    private void ApplyAuthorizationHeader(HttpRequestMessage request)
    {
        if (request.Options.TryGetValue(SkipAuthorizationKey, out bool skip) && skip)
            return;
        // With no valid token, the request keeps whatever Authorization header the caller set; no
        // header is removed.
        if (!_tokenStorage.IsAccessTokenValid)
            return;

        string? accessToken = _tokenStorage.Get().AccessToken;
        if (string.IsNullOrEmpty(accessToken))
            return;

        request.Headers.Authorization = new AuthenticationHeaderValue(AuthorizationScheme, accessToken);
    }

    private static bool IsLoginEndpoint(HttpRequestMessage request)
    {
        string? path = request.RequestUri?.AbsolutePath;
        // The match is a case-insensitive substring test, so "/API/V1/LOGIN/x" matches but
        // "/api/v1/login" without the trailing slash does not.
        return path is not null
            && path.Contains(LoginPathFragment, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// All five conditions must hold before a refresh is attempted.
    /// </summary>
    private bool CanRetry(HttpResponseMessage response, HttpRequestMessage request) =>
        response.StatusCode == System.Net.HttpStatusCode.Unauthorized
        && _options.RefreshOnUnauthorized
        && TokenRefresher is not null
        && !IsRefreshAttempted(request)
        && !IsLoginEndpoint(request);

    private static bool IsRefreshAttempted(HttpRequestMessage request) =>
        request.Options.TryGetValue(RefreshAttemptedKey, out bool attempted) && attempted;

    private async Task<bool> TryRefreshAsync(CancellationToken cancellationToken)
    {
        try
        {
            // CanRetry has already checked that TokenRefresher is not null.
            return await TokenRefresher!.RefreshAsync(cancellationToken);
        }
        catch (Exception ex)
        {
            // Any exception, cancellation included, counts as a failed refresh, so the caller gets
            // the original 401.
            _logger?.LogWarning(ex, "Token refresh after 401 failed.");
            return false;
        }
    }
    /// <summary>
    /// Copies the method, URI, version settings, body and headers; request Options are not carried
    /// over.
    /// </summary>
    private static async Task<HttpRequestMessage> CloneRequestAsync(
        HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var clone = new HttpRequestMessage(request.Method, request.RequestUri)
        {
            Version = request.Version,
            VersionPolicy = request.VersionPolicy
        };

        if (request.Content is not null)
        {
            // The body is buffered into memory, and TryAddWithoutValidation copies its headers
            // exactly as they were.
            var content = new ByteArrayContent(await request.Content.ReadAsByteArrayAsync(cancellationToken));
            foreach (var header in request.Content.Headers)
                content.Headers.TryAddWithoutValidation(header.Key, header.Value);

            clone.Content = content;
        }

        foreach (var header in request.Headers)
            clone.Headers.TryAddWithoutValidation(header.Key, header.Value);

        return clone;
    }
}
