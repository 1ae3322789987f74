using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAuthResponse" />
public class AuthResponse : IAuthResponse
{
    /// <inheritdoc cref="IAuthResponse.Expires_in" />
    public int? Expires_in { get; set; }

    /// <inheritdoc cref="IAuthResponse.Access_token" />
    public string Access_token { get; set; } = string.Empty;

    /// <inheritdoc cref="IAuthResponse.Refresh_token" />
    public string Refresh_token { get; set; } = string.Empty;

    /// <inheritdoc cref="IAuthResponse.Token_type" />
    public string Token_type { get; set; } = string.Empty;
}
