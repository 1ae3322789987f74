/*
 * Contract for the authentication settings that AuthenticationConf binds from configuration.
 */
namespace Welletec.Polynom.Web.Conf.Interfaces;

public interface IAuthenticationConf
{
    string PrivateKeyPath { get; set; }
    string PublicKeyPath { get; set; }
    int TokenExpires { get; set; }
    int RefreshTokenExpires { get; set; }
}
