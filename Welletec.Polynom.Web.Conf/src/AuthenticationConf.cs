/*
 * Binding target for the Authentication section: two key file paths and two expiry values, both
 * zero when unset.
 */
using Welletec.Polynom.Web.Conf.Interfaces;

namespace Welletec.Polynom.Web.Conf;

public class AuthenticationConf : IAuthenticationConf
{
    public string PrivateKeyPath { get; set; } = string.Empty;

    public string PublicKeyPath { get; set; } = string.Empty;

    public int TokenExpires { get; set; }

    public int RefreshTokenExpires { get; set; }
}
