using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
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
    /// An access token of the server's own: the claims signed with its private key (the key id
    /// "Polynom" tells it from the SSO server's tokens), for the issuer and audience the server checks.
    /// </summary>
    public static string CreateAccessToken(AuthenticationConf conf, IEnumerable<Claim> claims, DateTime expires)
    {
        var key = (RsaSecurityKey)ReadRsaKey(File.ReadAllText(conf.PrivateKeyPath));
        key.KeyId = "Polynom";
        var token = new JwtSecurityToken("Welletec", "Welletec", claims, DateTime.UtcNow, expires,
            new SigningCredentials(key, SecurityAlgorithms.RsaSha256));
        return new JwtSecurityTokenHandler().WriteToken(token);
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
