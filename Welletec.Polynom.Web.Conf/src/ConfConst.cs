/*
 * Section keys and file names shared by the loader and the writer. ServerConfFileName returns the
 * Development JSON file name only when its flag is true, and the base file name otherwise.
 */
namespace Welletec.Polynom.Web.Conf;

public static class ConfConst
{
    public const string SettingsFileName = "WebServerConfiguration";

    public const string ServerKey = "Server";

    public const string AppServerKey = "AppServer";

    public const string SsoKey = "Sso";
    public const string AuthenticationKey = "Authentication";
    public const string TempFilesKey = "TempFiles";

    public static string ServerConfFileName(bool isDevelopment = false)
        => isDevelopment ? "WebServerConfiguration.Development.json" : "WebServerConfiguration.json";
}
