namespace Welletec.Polynom.Web.Core.Interfaces;

/// <summary>
/// Who issued the access token of a request.
/// </summary>
public enum AccessTokenPublishers
{
    /// <summary>
    /// The web server itself.
    /// </summary>
    Polynom,

    /// <summary>
    /// The single sign-on server.
    /// </summary>
    Sso
}
