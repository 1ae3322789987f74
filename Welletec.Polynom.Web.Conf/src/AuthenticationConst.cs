/*
 * Fixed expiry values: refresh is 60 × 24 = 1440, and token is 60 × 10 = 600.
 */
namespace Welletec.Polynom.Web.Conf;

public static class AuthenticationConst
{
    public static int RefreshTokenExpires => 60 * 24;

    public static int TokenExpires = 60 * 10;
}
