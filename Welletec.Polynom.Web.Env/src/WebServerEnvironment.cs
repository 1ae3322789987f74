using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Welletec.Polynom.Web.Env;

/// <summary>
/// Where the web server runs: its build flavour, its names, versions and folders.
/// </summary>
public static class WebServerEnvironment
{
    /// <summary>
    /// The build made for the library distribution defines POLYNOM_LIBRARY.
    /// </summary>
#if POLYNOM_LIBRARY
    public static bool IsPolynomLibrary => true;
#else
    public static bool IsPolynomLibrary => false;
#endif

    /// <summary>
    /// A debug build counts as development.
    /// </summary>
#if DEBUG
    public static bool IsDevelopment => true;
#else
    public static bool IsDevelopment => false;
#endif

    public static bool IsWindows => OperatingSystem.IsWindows();

    public const string CompanyName = "Welletec";

    public const string ProjectName = "Polynom";

    public const string WebServerName = "WebServer";

    /// <summary>
    /// The assembly that started the process, or this one when there is none.
    /// </summary>
    private static Assembly MainAssembly => Assembly.GetEntryAssembly() ?? typeof(WebServerEnvironment).Assembly;

    public static string ProductName =>
        MainAssembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? $"{ProjectName} {WebServerName}";

    public static string ProductVersion =>
        MainAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? BuildVersion;

    public static string BuildVersion => MainAssembly.GetName().Version?.ToString() ?? string.Empty;

    /// <summary>
    /// The version of the catalogue engine's assembly, which keeps the storages, once it is loaded.
    /// </summary>
    public static Version StorageVersion => LoadedAssemblyVersion("Welletec.Polynom.Kernel") ?? new Version();

    /// <summary>
    /// The version of the catalogue API assembly, once it is loaded.
    /// </summary>
    public static string PolynomApiVersion =>
        LoadedAssemblyVersion("Welletec.Polynom.Wrapper.FullMdm")?.ToString() ?? string.Empty;

    private static Version LoadedAssemblyVersion(string name) =>
        AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name)?.GetName().Version;

    /// <summary>
    /// The folder of the server's binaries.
    /// </summary>
    public static string WebServerPath => AppContext.BaseDirectory;

    public static string WebApiPluginsPath => Path.Combine(WebServerPath, "Plugins");

    public static string DocsPath => Path.Combine(WebServerPath, "docs");

    public static string SdkWebDocsPath => Path.Combine(WebServerPath, "sdk");

    /// <summary>
    /// The shared application data folder, with the company, project and server subfolders: one of the
    /// places the configuration is read from, so what ConfWriter writes there is read back.
    /// </summary>
    public static string WebServerApplicationDataPath =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            CompanyName, ProjectName, WebServerName);

    public static string DataPath => Path.Combine(WebServerApplicationDataPath, "Data");

    public static string FilesPath => Path.Combine(DataPath, "Files");

    public static string LogsPath => Path.Combine(WebServerApplicationDataPath, "Logs");

    /// <summary>
    /// One line per fact, for the start-up log.
    /// </summary>
    public static string GetInfoString()
    {
        var info = new StringBuilder();
        info.AppendLine($"{ProductName} {ProductVersion} (build {BuildVersion})");
        info.AppendLine($"Library mode: {IsPolynomLibrary}, development: {IsDevelopment}");
        info.AppendLine($"OS: {RuntimeInformation.OSDescription}, runtime: {RuntimeInformation.FrameworkDescription}");
        info.AppendLine($"Server folder: {WebServerPath}");
        info.AppendLine($"Plugins folder: {WebApiPluginsPath}");
        info.AppendLine($"Data folder: {DataPath}");
        info.Append($"Logs folder: {LogsPath}");
        return info.ToString();
    }
}
