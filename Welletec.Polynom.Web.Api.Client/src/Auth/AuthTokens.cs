using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Набор токенов аутентификации.
/// </summary>
public sealed class AuthTokens
{
    /// <summary>
    /// Пустой набор токенов.
    /// </summary>
    public static AuthTokens Empty { get; } = new();

    /// <summary>
    /// Access token.
    /// </summary>
    public string AccessToken { get; init; } = string.Empty;

    /// <summary>
    /// Refresh token.
    /// </summary>
    public string? RefreshToken { get; init; }

    /// <summary>
    /// Дата и время истечения access token (UTC).
    /// </summary>
    public DateTimeOffset AccessTokenExpiresAt { get; init; }

    /// <summary>
    /// Признак наличия access token.
    /// </summary>
    [JsonIgnore]
    public bool HasAccessToken => !string.IsNullOrEmpty(AccessToken);

    /// <summary>
    /// Признак наличия refresh token.
    /// </summary>
    [JsonIgnore]
    public bool HasRefreshToken => !string.IsNullOrEmpty(RefreshToken);
}
