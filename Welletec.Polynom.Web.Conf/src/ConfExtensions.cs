/*
 * Builds and reads the web server configuration. In library mode, AddServerConf loads an embedded
 * JSON resource. Otherwise it adds each non-empty server file from a fixed list of folders, in
 * list order, so later files override earlier keys. EnsureConfigExists checks the same list before
 * startup. Each Get*Conf method binds one named section and falls back to a default instance, and
 * EnsureServerIdentifier generates a missing identifier and persists it through ConfWriter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Welletec.Polynom.Web.Env;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Tools;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Serilog;

namespace Welletec.Polynom.Web.Conf;

public static class ConfExtensions
{
    private const string ServerConfigurationLoadedFromMessage = "Server configuration loaded from {0}";

    /// <summary>
    /// Used in library mode instead of files; a missing embedded resource stops loading with an
    /// AppException rather than leaving the builder empty.
    /// </summary>
    private static void SetDefaultConfiguration(this IConfigurationBuilder builder)
    {
        var embeddedStream = ResourceExtensions.GetResourceStream<ServerConf>("WebServerLocalConfiguration.json");

        if (embeddedStream == null)
        {
            throw new AppException(ErrorStrings.ConfigurationLoadingError);
        }

        builder.AddJsonStream(embeddedStream);

        Log.Logger.Information(ServerConfigurationLoadedFromMessage, "embedded");
    }

    /// <summary>
    /// Returns null for a null or blank root, so callers skip that root; otherwise it nests the
    /// company, project and web server names under the root.
    /// </summary>
    private static string? BuildConfPath(string? rootPath)
    {
        return string.IsNullOrWhiteSpace(rootPath)
            ? null
            : Path.Combine(rootPath, WebServerEnvironment.CompanyName, WebServerEnvironment.ProjectName,
                WebServerEnvironment.WebServerName);
    }

    /// <summary>
    /// With simple set, the root is used as is; otherwise the nested path is built. The base file
    /// is added first and, in development, the Development file after it so its keys win; for
    /// example, /etc gives
    /// /etc/&lt;company&gt;/&lt;project&gt;/&lt;server&gt;/WebServerConfiguration.json and then
    /// WebServerConfiguration.Development.json.
    /// </summary>
    private static List<string> AddConfigFilePath(this List<string> locations, string? rootPath, bool simple,
        bool isDevelopment)
    {
        var path = simple ? rootPath : BuildConfPath(rootPath);
        if (string.IsNullOrWhiteSpace(path))
        {
            return locations;
        }

        locations.Add(Path.Combine(path, ConfConst.ServerConfFileName()));

        if (isDevelopment)
        {
            locations.Add(Path.Combine(path, ConfConst.ServerConfFileName(isDevelopment)));
        }

        return locations;
    }

    /// <summary>
    /// The order sets precedence: the application folder, then the common application data folder,
    /// then /var/lib and /etc on non-Windows systems, so a key in /etc overrides the same key from
    /// the application folder.
    /// </summary>
    private static List<string> GetConfigFileLocations(bool isDevelopment = false)
    {
        var locations = new List<string>();
        locations
            .AddConfigFilePath(AppContext.BaseDirectory, true, isDevelopment)
            .AddConfigFilePath(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), false,
                isDevelopment);

        if (!WebServerEnvironment.IsWindows)
        {
            locations
                .AddConfigFilePath("/var/lib", false, isDevelopment)
                .AddConfigFilePath("/etc", false, isDevelopment);
        }

        return locations;
    }


    /// <summary>
    /// Проверяет наличие файла конфигурации. Если файл конфигурации не найден, то выбрасывается исключение.
    /// </summary>
    /// <exception cref="FileNotFoundException"></exception>
    public static void EnsureConfigExists(bool isDevelopment = false)
    {
        var locations = GetConfigFileLocations(isDevelopment);

        // Stops at the first existing path; if none exists, the exception lists every searched
        // path, one per line.
        foreach (var location in locations)
        {
            if (File.Exists(location))
            {
                return;
            }
        }

        throw
            new FileNotFoundException("Configuration file not found in any of the default locations:" + Environment.NewLine +
                                      string.Join(Environment.NewLine, locations));
    }
    
    public static IConfigurationBuilder AddServerConf(this IConfigurationBuilder builder, bool isDevelopment = false)
    {
        if (WebServerEnvironment.IsPolynomLibrary)
        {
            builder.SetDefaultConfiguration();
        }
        else
        {
            foreach (var location in GetConfigFileLocations(isDevelopment))
            {
                // Missing, zero-length and whitespace-only files are skipped; files that are added
                // are optional and reload when changed on disk.
                if (ConfWriter.IsEmptyOrNotExists(location))
                {
                    continue;
                }

                builder.AddJsonFile(location, true, true);
                Log.Logger.Information(ServerConfigurationLoadedFromMessage, location);
            }
        }

        // Adds an empty in-memory source last, which gives it the highest precedence.
        builder.AddInMemoryCollection();
        return builder;
    }

    public static bool IsDevelopment(this IConfiguration configuration)
    {
        if (WebServerEnvironment.IsDevelopment)
        {
            return true;
        }

        // A non-empty ASPNETCORE_ENVIRONMENT decides alone, so "Production" there returns false
        // even if DOTNET_ENVIRONMENT is Development; the comparison ignores case.
        var env = configuration.GetSection("ASPNETCORE_ENVIRONMENT");
        if (!string.IsNullOrEmpty(env.Value))
        {
            return Environments.Development.Equals(env.Value, StringComparison.OrdinalIgnoreCase);
        }

        env = configuration.GetSection("DOTNET_ENVIRONMENT");
        return !string.IsNullOrEmpty(env.Value) &&
               Environments.Development.Equals(env.Value, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Get returns null when the section is absent, so a new default instance is returned instead;
    /// the getters below follow the same pattern.
    /// </summary>
    public static SsoConf GetSsoConf(this IConfiguration configuration)
    {
        return configuration.GetSection(ConfConst.SsoKey).Get<SsoConf>() ?? new SsoConf();
    }

    public static AuthenticationConf GetAuthenticationConf(this IConfiguration configuration)
    {
        return configuration.GetSection(ConfConst.AuthenticationKey).Get<AuthenticationConf>() ??
               new AuthenticationConf();
    }

    public static ServerConf GetServerConf(this IConfiguration configuration)
    {
        return configuration.GetSection(ConfConst.ServerKey).Get<ServerConf>() ?? new ServerConf();
    }

    public static AppServerConf GetAppServerConf(this IConfiguration configuration)
    {
        return configuration.GetSection(ConfConst.AppServerKey).Get<AppServerConf>() ?? new AppServerConf();
    }

    public static TempFilesConf GetTempFilesConf(this IConfiguration configuration)
    {
        return configuration.GetSection(ConfConst.TempFilesKey).Get<TempFilesConf>() ?? new TempFilesConf();
    }

    /// <summary>
    /// A non-blank identifier is left as is; otherwise a GUID is generated, set in the live
    /// configuration and written to the file chosen by IsDevelopment.
    /// </summary>
    public static void EnsureServerIdentifier(this IConfiguration configuration)
    {
        var conf = configuration.GetServerConf();
        if (!string.IsNullOrWhiteSpace(conf.Identifier))
        {
            return;
        }

        conf.Identifier = Guid.NewGuid().ToString();
        configuration["Server:Identifier"] = conf.Identifier;
        ConfWriter.WriteServerConf(conf, configuration.IsDevelopment());
    }
}
