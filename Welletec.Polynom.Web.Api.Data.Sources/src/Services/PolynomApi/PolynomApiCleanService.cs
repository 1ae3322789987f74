/*
 * Hosted background loop that calls Clean on the Polynom API service, then waits 15 minutes,
 * repeating until the host signals stop. If a stop arrives during the wait, it calls Clear
 * instead, and it logs both start and stop.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;

public class PolynomApiCleanService : BackgroundService
{
    private ILogger<PolynomApiCleanService> Logger { get; }
    public IPolynomApiService PolynomApiService { get; }
    private readonly TimeSpan _timeOut = TimeSpan.FromMinutes(15);

    public PolynomApiCleanService(ILogger<PolynomApiCleanService> logger, IPolynomApiService polynomApiService)
    {
        Logger = logger;
        PolynomApiService = polynomApiService;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        Logger.LogInformation("Polynom Api Clean Service Start");
        try
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                PolynomApiService.Clean();
                try
                {
                    // Cancellation during the delay throws TaskCanceledException, which is caught
                    // so that Clear runs. The loop condition then sees the cancelled token and
                    // exits.
                    await Task.Delay(_timeOut, stoppingToken);
                }
                catch (TaskCanceledException)
                {
                    PolynomApiService.Clear();
                }
            }
        }
        finally
        {
            // Runs in finally, so the stop message is logged even if Clean or Clear throws.
            Logger.LogInformation("Polynom Api Clean Service Stop");
        }
    }
}
