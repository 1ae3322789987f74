using System.Security.Claims;

namespace Welletec.Polynom.Web.Jwt;

public static class JwtTokenTools
{
    /// <summary>
    /// The value of the first claim of this type, given in full or as the last part of a claim type
    /// URI ("nameidentifier" finds ".../claims/nameidentifier"); null when there is none.
    /// </summary>
    public static string FindFirstValue(IEnumerable<Claim> claims, string type)
    {
        return claims.FirstOrDefault(c => c.Type == type || c.Type.EndsWith("/" + type, StringComparison.Ordinal))?.Value;
    }
}
