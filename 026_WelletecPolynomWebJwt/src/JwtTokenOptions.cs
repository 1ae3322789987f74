using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;
using Welletec.Polynom.Web.Conf;

namespace Welletec.Polynom.Web.Jwt;

/// <summary>
/// The keys the server checks access tokens with.
/// </summary>
public static class JwtTokenOptions
{
    private static readonly Lazy<Guid> PolynomIdValue =
        new(() => Guid.TryParse(ConfFactory.Create()[$"{ConfConst.SsoKey}:ProductId"], out var id) ? id : Guid.Empty);

    /// <summary>
    /// The program's product id in the SSO server's product kits, from the "Sso:ProductId"
    /// setting; empty when it is not set.
    /// </summary>
    public static Guid PolynomId => PolynomIdValue.Value;

    /// <summary>
    /// The server's own public key, read from the PEM file that the configuration names.
    /// </summary>
    public static SecurityKey GetPublicSecurityKey(AuthenticationConf conf)
    {
        return ReadRsaKey(File.ReadAllText(conf.PublicKeyPath));
    }

    /// <summary>
    /// An RSA key from its PEM text, as the SSO server hands out its public key.
    /// </summary>
    public static SecurityKey ReadRsaKey(string key)
    {
        var rsa = RSA.Create();
        rsa.ImportFromPem(key);
        return new RsaSecurityKey(rsa);
    }
}
