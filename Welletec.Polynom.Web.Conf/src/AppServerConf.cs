/*
 * Holds the AppServer section settings; the internal app server is enabled by default.
 */
namespace Welletec.Polynom.Web.Conf;

public class AppServerConf
{
    public bool EnableInternalAppServer { get; set; } = true;

    public string Address { get; set; } = string.Empty;

    public string Port { get; set; } = string.Empty;
}
