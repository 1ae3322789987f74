/*
 * Runs as a hosted service that repeatedly asks IFileManagerService to delete stored files not
 * accessed for a configured number of days. It waits two minutes after start and reads the
 * interval and the age limit from configuration once. It then alternates a clean pass with a delay
 * until the host stops.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Conf;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services
{
    public class StaticFilesCleanBackgroundService : BackgroundService
    {
        private ILogger<StaticFilesCleanBackgroundService> Logger { get; }
        private readonly IFileManagerService _fileManagerService;
        private readonly IConfiguration _configuration;

        public StaticFilesCleanBackgroundService(ILogger<StaticFilesCleanBackgroundService> logger, IFileManagerService fileManagerService, IConfiguration configuration)
        {
            Logger = logger;
            _fileManagerService = fileManagerService;
            _configuration = configuration;
        }

        protected override async Task ExecuteAsync(System.Threading.CancellationToken stoppingToken)
        {
            Logger.LogInformation("Static Files Clean Service Start");

            // Cancellation during this wait throws before the try, so the stop message is not
            // logged in that case.
            await Task.Delay(TimeSpan.FromMinutes(2), stoppingToken);

            var tempFilesConfig = _configuration.GetTempFilesConf();

            // Example: CleanIntervalMinutes 60 and RemoveOlderThanDays 7 run a pass every hour
            // that removes files not accessed for more than a week.
            TimeSpan timeout = TimeSpan.FromMinutes(tempFilesConfig.CleanIntervalMinutes);
            TimeSpan olderThan = TimeSpan.FromDays(tempFilesConfig.RemoveOlderThanDays);
            try
            {
                while (!stoppingToken.IsCancellationRequested)
                {
                    try
                    {
                        // Any other exception, cancellation included, leaves the loop and ends the
                        // service, and the finally still logs the stop.
                        await _fileManagerService.CleanAsync(olderThan, stoppingToken);
                    }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                    {
                        // An unreadable folder skips this pass only; the next one tries again.
                        Logger.LogWarning(ex, "Could not clean files");
                    }

                    await Task.Delay(timeout, stoppingToken);
                }
            }
            finally
            {
                Logger.LogInformation("Static Files Clean Service Stop");
            }
        }
    }
}
