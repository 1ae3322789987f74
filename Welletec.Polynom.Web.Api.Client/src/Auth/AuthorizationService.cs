/*
 * Manages the sign-in session for the Polynom login API. Sign-in, refresh and sign-out calls go
 * through the login client factory, and a reply that carries an access token becomes an AuthTokens
 * record written to the shared token storage. Each stored reply schedules a one-shot refresh timer
 * ahead of expiry. Each successful refresh schedules the next one, so the session renews itself
 * while the options allow. All refreshes share one semaphore, whether they come from the timer,
 * from ITokenRefresher or from direct calls. An exception during sign-in or refresh clears storage
 * and raises AuthenticationStateChanged with false; sign-out also closes any SSO session.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Net.Http.Headers;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Сервис аутентификации Polynom Web Api.
/// </summary>
public sealed class AuthorizationService : ITokenRefresher, IAsyncDisposable
{
    private readonly ITokenStorage _tokenStorage;
    private readonly PolynomApiClientOptions _options;
    private readonly ILoginApiClientFactory _loginClientFactory;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly TimeProvider _timeProvider;
    private readonly ILogger<AuthorizationService>? _logger;
    /// <summary>
    /// Allows one refresh at a time. A waiting caller reads storage only after it gets the lock, so
    /// it sends the refresh token the previous caller stored.
    /// </summary>
    private readonly SemaphoreSlim _refreshLock = new(1, 1);

    /// <summary>
    /// One-shot timer for the next scheduled refresh. StopRefreshTimer swaps it out atomically.
    /// </summary>
    private Timer? _refreshTimer;
    /// <summary>
    /// Used only for the SSO logout call. It is set when SignInByAccessTokenAsync gets tokenFromSso
    /// = true and cleared after every SSO logout attempt that reaches the request.
    /// </summary>
    private string? _ssoAccessToken;
    /// <summary>
    /// When set, it takes precedence over PolynomApiClientOptions.SsoUrl.
    /// </summary>
    private string? _ssoUrl;
    private bool _disposed;

    /// <summary>
    /// Создаёт сервис аутентификации.
    /// </summary>
    public AuthorizationService(
        ITokenStorage tokenStorage,
        IOptions<PolynomApiClientOptions> options,
        ILoginApiClientFactory loginClientFactory,
        IHttpClientFactory httpClientFactory,
        TimeProvider? timeProvider = null,
        ILogger<AuthorizationService>? logger = null)
    {
        _tokenStorage = tokenStorage;
        _options = options.Value;
        _loginClientFactory = loginClientFactory;
        _httpClientFactory = httpClientFactory;
        // Falls back to the system clock. This provider drives refresh-timer scheduling.
        _timeProvider = timeProvider ?? TimeProvider.System;
        _logger = logger;
    }

    /// <inheritdoc cref="ITokenRefresher.RefreshAsync(CancellationToken)"/>
    Task<bool> ITokenRefresher.RefreshAsync(CancellationToken cancellationToken) =>
        UpdateTokenAsync(cancellationToken);

    /// <summary>
    /// Признак наличия действительного access token.
    /// </summary>
    public bool IsAuthenticated => _tokenStorage.IsAccessTokenValid;

    /// <summary>
    /// Вызывается при изменении состояния аутентификации.
    /// <c>true</c> — пользователь вошёл в систему, <c>false</c> — вышел/сессия сброшена.
    /// При выходе событие с <c>false</c> вызывается до <see cref="SignedOut"/>.
    /// </summary>
    public event EventHandler<bool>? AuthenticationStateChanged;

    /// <summary>
    /// Вызывается после выхода пользователя из системы.
    /// Всегда вызывается после <see cref="AuthenticationStateChanged"/> с <c>false</c>.
    /// </summary>
    public event EventHandler? SignedOut;

    /// <summary>
    /// Устанавливает URL системы SSO.
    /// </summary>
    public void SetSsoUrl(string url)
    {
        // A blank value resets to null, so SignOutSsoAsync falls back to the configured SsoUrl. A
        // trailing '/' is removed.
        _ssoUrl = string.IsNullOrWhiteSpace(url)
            ? null
            : url.TrimEnd('/');
    }

    /// <summary>
    /// Выполняет аутентификацию в Polynom Web Api.
    /// </summary>
    public async Task<IAuthResponse> SignInAsync(
        ISignInRequest request,
        CancellationToken cancellationToken = default)
    {
        try
        {
            // A reply with an empty access token is still returned to the caller, but
            // ApplyAuthResponse leaves storage and events untouched for it.
            var response = await SendAsync(client =>
                client.SignIn(request, cancellationToken));

            ApplyAuthResponse(response);

            return response;
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Sign-in failed.");
            // This also wipes a token that SignInByAccessTokenAsync put in storage beforehand. It
            // raises AuthenticationStateChanged(false) before the exception is rethrown.
            ClearAuthData();
            throw;
        }
    }

    /// <summary>
    /// Выполняет аутентификацию от имени пользователя системы.
    /// </summary>
    public async Task<IAuthResponse> SignInBySystemAsync(
        ISignInBySystemRequest request,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var response = await SendAsync(client =>
                client.SignInBySystem(request, cancellationToken));

            ApplyAuthResponse(response);

            return response;
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "System sign-in failed.");
            ClearAuthData();
            throw;
        }
    }

    /// <summary>
    /// Выполняет аутентификацию по готовому access token (например, полученному из SSO).
    /// </summary>
    public async Task<IAuthResponse> SignInByAccessTokenAsync(
        string accessToken,
        ISignInRequest request,
        bool tokenFromSso = false,
        CancellationToken cancellationToken = default)
    {
        // The given token is stored before the sign-in call and keeps any refresh token already
        // stored. Its expiry comes from the JWT exp claim, or is MaxValue if that claim can't be
        // read.
        SetPreAuthorizedAccessToken(accessToken);

        if (tokenFromSso)
        {
            // SignOutSsoAsync sends nothing while this field is empty.
            _ssoAccessToken = accessToken;
        }

        return await SignInAsync(request, cancellationToken);
    }

    /// <summary>
    /// Обновляет access token по refresh token. Параллельные вызовы
    /// выполняются последовательно.
    /// </summary>
    public async Task<bool> UpdateTokenAsync(CancellationToken cancellationToken = default)
    {
        // If the wait is canceled, it throws before the try block, so the finally block never
        // releases a lock that was not taken.
        await _refreshLock.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var tokens = _tokenStorage.Get();

            // With no refresh token there is nothing to send. Returning false leaves the stored
            // tokens as they are.
            if (!tokens.HasRefreshToken)
            {
                return false;
            }

            var response = await SendAsync(client =>
                client.UpdateToken(tokens.RefreshToken, cancellationToken));

            // A reply missing either token returns false without clearing storage. Only an
            // exception ends the session here.
            if (response?.Access_token is null || response.Refresh_token is null)
            {
                return false;
            }

            // Storing the reply also restarts the refresh timer, so each successful refresh
            // schedules the next one.
            ApplyAuthResponse(response);

            return true;
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Token update failed.");
            // The timer is stopped before storage is cleared, so a failed session does not get
            // another scheduled refresh.
            StopRefreshTimer();
            ClearAuthData();
            throw;
        }
        finally
        {
            _refreshLock.Release();
        }
    }

    /// <summary>
    /// Выполняет выход из Polynom Web Api и, при необходимости, из SSO.
    /// </summary>
    public async Task<bool> SignOutAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            // The service sign-out runs first, while the stored tokens are still present; SSO
            // sign-out follows in finally and swallows its own errors.
            if (IsAuthenticated)
            {
                // This is skipped when the stored access token is missing or expired. An exception
                // from the call still reaches the caller, after the finally block runs.
                _ = await SendAsync(async client =>
                {
                    await client.SignOut(cancellationToken);

                    return true;
                });
            }

            return true;
        }
        finally
        {
            // When both an SSO token and a URL exist, SignOutSsoAsync clears storage itself. In
            // that case AuthenticationStateChanged(false) can be raised twice before SignedOut.
            await SignOutSsoAsync(cancellationToken).ConfigureAwait(false);
            StopRefreshTimer();
            ClearAuthData();
            SignedOut?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Вызывает Web Api SSO для закрытия сессии SSO текущего пользователя.
    /// </summary>
    public async Task SignOutSsoAsync(CancellationToken cancellationToken = default)
    {
        var ssoUrl = _ssoUrl ?? _options.SsoUrl;

        // Without both an SSO token and a URL, nothing is sent and local state is left unchanged.
        if (string.IsNullOrEmpty(_ssoAccessToken) || string.IsNullOrEmpty(ssoUrl))
        {
            return;
        }

        // Trimming here covers the configured SsoUrl, which does not pass through SetSsoUrl.
        var url = $"{ssoUrl.TrimEnd('/')}/api/auth/logout";

        try
        {
            // This uses the factory's default unnamed client, not the one named by ClientName.
            using var httpClient = _httpClientFactory.CreateClient();
            using var request = new HttpRequestMessage(HttpMethod.Post, url);

            request.Headers.Authorization = new AuthenticationHeaderValue(
                "Bearer",
                _ssoAccessToken);

            using var response = await httpClient.SendAsync(
                request,
                cancellationToken);

            response.EnsureSuccessStatusCode();
        }
        catch (Exception ex)
        {
            // Failures, including non-success status codes raised by EnsureSuccessStatusCode, are
            // only logged, so local sign-out still goes ahead.
            _logger?.LogWarning(ex, "Failed to close a session in the SSO system.");
        }
        finally
        {
            // This runs even after a failed call, so a later logout will not resend the same SSO
            // token.
            _ssoAccessToken = null;
            ClearAuthData();
        }
    }

    /// <summary>
    /// Освобождает ресурсы: останавливает таймер обновления и освобождает блокировку.
    /// </summary>
    public ValueTask DisposeAsync()
    {
        // Repeated calls do nothing, so the semaphore is disposed only once.
        if (_disposed)
        {
            return ValueTask.CompletedTask;
        }

        _disposed = true;

        StopRefreshTimer();
        _refreshLock.Dispose();

        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// The factory decides the client's lifetime for each call.
    /// </summary>
    private Task<T> SendAsync<T>(
        Func<LoginApiClient, Task<T>> action)
        => _loginClientFactory.ExecuteAsync(action);

    private void ApplyAuthResponse(IAuthResponse response)
    {
        // A missing reply or empty access token leaves storage, timer and events unchanged.
        if (response is null || string.IsNullOrEmpty(response.Access_token))
        {
            return;
        }

        var tokens = new AuthTokens
        {
            AccessToken = response.Access_token,
            RefreshToken = response.Refresh_token,
            AccessTokenExpiresAt = ResolveExpiration(response)
        };

        _tokenStorage.Set(tokens);

        // The timer starts after storage is written, because StartRefreshTimer reads the expiry
        // back from storage.
        StartRefreshTimer();
        EmitAuthenticated(true);
    }

    private void SetPreAuthorizedAccessToken(string accessToken)
    {
        // A token without a readable exp claim gets MaxValue, so storage treats it as valid until
        // it is replaced.
        var expiresAt = JwtTokenHelper.TryGetExpiration(accessToken, out var parsed)
            ? parsed
            : DateTimeOffset.MaxValue;

        // The current tokens are read so that an existing refresh token survives the swap.
        var tokens = _tokenStorage.Get();

        _tokenStorage.Set(new AuthTokens
        {
            AccessToken = accessToken,
            RefreshToken = tokens.RefreshToken,
            AccessTokenExpiresAt = expiresAt
        });
    }

    private static DateTimeOffset ResolveExpiration(IAuthResponse response)
    {
        // The JWT exp claim takes precedence over Expires_in.
        if (JwtTokenHelper.TryGetExpiration(response.Access_token!, out var expiresAt))
        {
            return expiresAt;
        }

        // Zero or negative lifetime yields MinValue, which marks the token as already expired and
        // also suppresses the refresh timer; a null Expires_in is treated as never expiring.
        if (response.Expires_in is <= 0)
        {
            return DateTimeOffset.MinValue;
        }

        if (response.Expires_in is null)
        {
            return DateTimeOffset.MaxValue;
        }

        // For example, Expires_in = 3600 gives the current UTC time plus one hour.
        return DateTimeOffset.UtcNow.AddSeconds(response.Expires_in!.Value);
    }

    private void StartRefreshTimer()
    {
        // Any earlier timer is disposed first, so the new reply replaces its schedule.
        StopRefreshTimer();

        if (!_options.AutoRefreshToken)
        {
            return;
        }

        var tokens = _tokenStorage.Get();

        // MinValue (already expired) and MaxValue (never expires) come from ResolveExpiration.
        // Neither one gets a timer.
        if (!tokens.HasAccessToken
            || tokens.AccessTokenExpiresAt == DateTimeOffset.MinValue
            || tokens.AccessTokenExpiresAt == DateTimeOffset.MaxValue)
        {
            return;
        }

        // For example, an expiry at 12:00 with the default two-minute lead and a current time of
        // 11:50 gives an eight-minute delay.
        var delay = tokens.AccessTokenExpiresAt
            - _options.RefreshTokenBeforeExpiry
            - _timeProvider.GetUtcNow();

        // A token already inside the lead window gets no timer. Renewal is then left to explicit
        // refresh calls.
        if (delay <= TimeSpan.Zero)
        {
            _logger?.LogDebug("Access token expires too soon to schedule a refresh.");
            return;
        }

        // The infinite period makes the timer fire once. The static lambda gets the service
        // through state, and the returned task is discarded, so RefreshScheduledAsync catches its
        // own errors.
        _refreshTimer = new Timer(
            static state => _ = ((AuthorizationService)state!).RefreshScheduledAsync(),
            state: this,
            dueTime: delay,
            period: Timeout.InfiniteTimeSpan);
    }

    private void StopRefreshTimer()
    {
        // The exchange takes and nulls the field in one step, so two concurrent stops cannot both
        // dispose the same timer.
        var timer = Interlocked.Exchange(ref _refreshTimer, null);

        timer?.Dispose();
    }

    private async Task RefreshScheduledAsync()
    {
        try
        {
            // No cancellation token is passed. On failure, UpdateTokenAsync has already stopped
            // the timer and cleared storage, so the error is only logged here.
            _ = await UpdateTokenAsync().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Scheduled token refresh failed.");
        }
    }

    private void ClearAuthData()
    {
        _tokenStorage.Clear();
        // This is raised on every clear, even when storage was already empty.
        EmitAuthenticated(false);
    }

    private void EmitAuthenticated(bool authenticated)
    {
        AuthenticationStateChanged?.Invoke(this, authenticated);
    }
}
