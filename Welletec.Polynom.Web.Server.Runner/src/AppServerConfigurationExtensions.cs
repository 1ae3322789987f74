using Microsoft.Extensions.Configuration;
using Serilog;
using Welletec.Polynom.Web.Conf;

namespace Welletec.Polynom.Web.Server.Runner;

public static class AppServerConfigurationExtensions
{
    /// <summary>
    /// Reads the "AppServer" section and logs which application server the catalogue sessions
    /// use: the internal one run by this process, or the one at the configured address.
    /// </summary>
    public static void LoadAppServerConfiguration(this IConfiguration configuration)
    {
        var conf = configuration.GetAppServerConf();

        if (conf.EnableInternalAppServer)
        {
            Log.Logger.Information("Application server: internal, {Address}:{Port}", conf.Address, conf.Port);
        }
        else
        {
            Log.Logger.Information("Application server: {Address}:{Port}", conf.Address, conf.Port);
        }
    }
}
