using System.Net;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The caller is not signed in, or its session is gone: answered with 401.
/// </summary>
public class UnauthorizedException : ApiException
{
    public UnauthorizedException() : this(ErrorStrings.UserNotUnauthorized)
    {
    }

    public UnauthorizedException(string message) : base(HttpStatusCode.Unauthorized, message)
    {
    }
}
