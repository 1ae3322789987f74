namespace Welletec.Polynom.Web.Api.Identity.Data;

/// <summary>
/// A refresh token handed out with an access token; it is valid until it expires.
/// </summary>
public class RefreshToken
{
    public int Id { get; set; }

    public string Token { get; set; }

    public string UserId { get; set; }

    /// <summary>
    /// When the token expires, in UTC.
    /// </summary>
    public DateTime Expires { get; set; }
}
