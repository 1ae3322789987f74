using Microsoft.Extensions.Configuration;
using Welletec.Polynom.Web.Conf;

namespace Welletec.Polynom.Web.Api.Identity.Services;

/// <summary>
/// The token settings of library mode, where the server runs without SSO and issues its own
/// tokens. Read once at start, before the host is built.
/// </summary>
public static class LibraryTokenState
{
    public static AuthenticationConf Conf { get; private set; }

    public static bool IsInitialized => Conf != null;

    public static void Initialize(IConfiguration configuration)
    {
        Conf = configuration.GetAuthenticationConf();
    }
}
