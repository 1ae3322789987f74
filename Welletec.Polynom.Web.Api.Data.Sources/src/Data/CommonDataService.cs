/*
 * Answers server-level queries that touch no stored objects: a description of the server, version
 * details, the application server address and port, and the list of installed plugins. Values come
 * from static environment properties, the injected configuration, a legacy configuration factory
 * and plugin-info.json files on disk. Most methods finish synchronously behind an
 * already-completed await, and only About runs its work on the thread pool. The plugin scan is the
 * only method that uses the logger, and it reads the disk again on every call because nothing is
 * cached.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Env;
using Welletec.Polynom.Web.Jwt;
using Welletec.Polynom.Web.Tools;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using File = System.IO.File;
using LegacyConfigFactory = Welletec.Polynom.Tools.Config.Factory.ServiceConfigurationFactory;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data;

public class CommonDataService : ICommonDataService
{
    private readonly ILogger<CommonDataService> _logger;

    private readonly IConfiguration _configuration;

    public CommonDataService(ILogger<CommonDataService> logger, IConfiguration configuration)
    {
        _logger = logger;
        _configuration = configuration;
    }

    /// <summary>
    /// What the server is: its mode, its identifier, the product id it has in SSO and its version.
    /// </summary>
    public async Task<IWebServerDescription> GetDescription(CancellationToken cancellationToken)
    {
        // The awaited task is already complete, so the method runs synchronously on the caller's
        // thread and never checks the token.
        await Task.CompletedTask;
        return new WebServerDescription
        {
            Mode = WebServerEnvironment.IsPolynomLibrary ? WebServerMode.Library : WebServerMode.Standard,
            Identifier = _configuration.GetServerConf().Identifier,
            ProductId = JwtTokenOptions.PolynomId,
            Version = WebServerEnvironment.ProductVersion
        };
    }

    public async Task<IAboutResponse> About(CancellationToken cancellationToken)
    {
        // Task.Run with the token only skips the work if cancellation is requested before it
        // starts. Once the work is running, the version values are read without further checks.
        return await Task.Run(() =>
        {
            return new AboutResponse
            {
                ProductVersion = WebServerEnvironment.ProductVersion,
                WebServerVersion = WebServerEnvironment.BuildVersion,
                ServerVersion = WebServerEnvironment.PolynomApiVersion,
                StorageVersion = WebServerEnvironment.StorageVersion.ToString()
            };
        }, cancellationToken);
    }

    public async Task<IAppServerConfiguration> GetAppServerConfiguration(CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        // A null result from the factory surfaces as a FileNotFoundException with no message, so
        // callers see a missing configuration as a missing file.
        var conf = LegacyConfigFactory.EnsureGet() ?? throw new FileNotFoundException();
        return new AppServerConfiguration
        {
            Address = conf.Address.ReplaceAnyIpAddress(),
            Port = conf.Port
        };
    }

    /// <summary>
    /// Shared by every plugin scan. Property names match regardless of case, and trailing commas
    /// and comments in plugin-info.json are accepted rather than rejected.
    /// </summary>
    private static readonly JsonSerializerOptions PluginInfoReadOptions = new()
    {
        PropertyNameCaseInsensitive = true,
        AllowTrailingCommas = true,
        ReadCommentHandling = JsonCommentHandling.Skip
    };

    public async Task<List<IPluginInfoResponse>> GetPluginsList(CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        var pluginsList = new List<IPluginInfoResponse>();
        // This is a relative path, so it resolves against the process's current working directory.
        // When that folder is absent, the result is an empty list.
        var folderPath = Path.Combine("PolynomApps", "apps/plugins");
        if (Directory.Exists(folderPath))
        {
            var directories = Directory.GetDirectories(folderPath);
            // Only immediate subfolders are inspected. Each may hold one plugin-info.json, and
            // folders without it are skipped silently.
            foreach (var directory in directories)
            {
                var pathToFile = Path.Combine(directory, "plugin-info.json");
                try
                {
                    if (Path.Exists(pathToFile))
                    {
                        await using var fs = File.OpenRead(pathToFile);
                        // A file holding the JSON literal null deserializes to null and is left
                        // out of the list.
                        var info = System.Text.Json.JsonSerializer.Deserialize<PluginInfoResponse>(fs, PluginInfoReadOptions);
                        if (info is not null) pluginsList.Add(info);
                    }
                }
                catch (Exception ex)
                {
                    // Any read or parse failure is logged and rethrown, so one malformed plugin
                    // file fails the whole listing instead of being skipped.
                    _logger?.LogError(ex, "{Message}", ex.Message);
                    throw;
                }
            }
        }
        return pluginsList;
    }
}
