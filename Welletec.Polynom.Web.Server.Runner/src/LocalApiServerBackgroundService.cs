using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Conf;

namespace Welletec.Polynom.Web.Server.Runner;

/// <summary>
/// Runs the internal application server beside the web server when the "AppServer" section
/// enables it. The catalogue engine runs in this process, so there is nothing to start beyond it:
/// the service reports the server it stands for and ends.
/// </summary>
public class LocalApiServerBackgroundService : BackgroundService
{
    private readonly IConfiguration _configuration;
    private readonly ILogger<LocalApiServerBackgroundService> _logger;

    public LocalApiServerBackgroundService(IConfiguration configuration, ILogger<LocalApiServerBackgroundService> logger)
    {
        _configuration = configuration;
        _logger = logger;
    }

    protected override Task ExecuteAsync(CancellationToken stoppingToken)
    {
        var conf = _configuration.GetAppServerConf();
        if (conf.EnableInternalAppServer)
        {
            _logger.LogInformation("Internal application server in process, {Address}:{Port}", conf.Address, conf.Port);
        }

        return Task.CompletedTask;
    }
}
