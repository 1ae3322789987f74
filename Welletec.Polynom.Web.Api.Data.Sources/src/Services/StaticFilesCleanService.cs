/*
 * Runs as a hosted background loop that deletes files from the FilesPath directory once their last
 * access time is more than three days old, then waits an hour before the next pass. Errors while
 * listing the directory or handling a single file are logged as warnings and the loop carries on.
 * Cancelling the host token ends the wait and the loop, and the finally block logs the stop in
 * every exit path.
 */
using Welletec.Polynom.Common;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using static Welletec.Polynom.Common.Environment;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services;

public class StaticFilesCleanService : BackgroundService
{
    private readonly TimeSpan _timeOut = TimeSpan.FromMinutes(60);

    private readonly string _targetFilePath = FilesPath;

    private ILogger<StaticFilesCleanService> Logger { get; }

    public StaticFilesCleanService(ILogger<StaticFilesCleanService> logger)
    {
        Logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        Logger.LogInformation("Static Files Clean Service Start");

        try
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                // If listing the directory fails, this pass is skipped and the loop still waits
                // and retries on the next pass.
                try
                {
                    foreach (var file in Directory.GetFiles(_targetFilePath))
                    {
                        // Catching per file lets the remaining files be processed after one fails;
                        // exception types outside the filter escape and end the service.
                        try
                        {
                            var lastUsageFile = File.GetLastAccessTime(file);
                            // Both times are local, so they compare directly: a file last read 72
                            // hours and one minute ago is deleted, one read 71 hours ago stays.
                            var deadLine = DateTime.Now.AddDays(-3);
                            if (lastUsageFile < deadLine)
                            {
                                File.Delete(file);
                            }
                        }
                        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                        {
                            Logger.LogWarning(ex, "Could not clean file {File}", file);
                        }
                    }
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                {
                    Logger.LogWarning(ex, "Could not list files in {Path}", _targetFilePath);
                }

                // Passing the token makes cancellation throw out of the delay, which leaves the
                // loop through the finally block.
                await Task.Delay(_timeOut, stoppingToken);
            }
        }
        finally
        {
            Logger.LogInformation("Static Files Clean Service Stop");
        }
    }
}
