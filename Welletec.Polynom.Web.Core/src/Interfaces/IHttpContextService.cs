using Microsoft.AspNetCore.Http;

namespace Welletec.Polynom.Web.Core.Interfaces;

/// <summary>
/// What the current HTTP request tells about its caller.
/// </summary>
public interface IHttpContextService
{
    HttpContext Context { get; }

    /// <summary>
    /// The client's IP address, as forwarded by a proxy when there is one.
    /// </summary>
    string GetRemoteIpAddress();

    /// <summary>
    /// True when the request's token names a user and a session.
    /// </summary>
    bool IsAuthenticated { get; }

    bool HasAccessToken { get; }

    AccessTokenPublishers? AccessTokenPublisher { get; }

    /// <summary>
    /// True when the token comes from the single sign-on server.
    /// </summary>
    bool UseSso { get; }

    string AccessToken { get; }

    string UserUid { get; }

    string PrincipalUserName { get; }

    string SessionId { get; }

    /// <summary>
    /// The storage named by the user's product kit, when the token comes with one.
    /// </summary>
    string StorageName { get; }
}
