using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;
using Welletec.Polynom.Web.Conf;

namespace Welletec.Polynom.Web.Jwt;

/// <summary>
/// The keys the server checks access tokens with.
/// </summary>
public static class JwtTokenOptions
{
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
