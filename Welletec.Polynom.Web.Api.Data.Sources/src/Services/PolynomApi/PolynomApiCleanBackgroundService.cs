/*
 * Hosted loop that asks IPolynomApiService to drop stale sessions two minutes after startup and
 * then every 30 minutes, and clears all sessions on shutdown.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;

using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;

/// <summary>
/// Сервис для фоновой очистки устаревших подключений к PolynomApi.
/// </summary>
public class PolynomApiCleanBackgroundService(
    ILogger<PolynomApiCleanBackgroundService> logger,
    IPolynomApiService polynomApiService) : BackgroundService
{
    #region Поля

    /// <summary>
    /// Время сна одной итерации.
    /// </summary>
    private readonly TimeSpan _timeOut = TimeSpan.FromMinutes(30);

    #endregion

    #region Свойства

    /// <summary>
    /// Логгер сервиса.
    /// </summary>
    private ILogger<PolynomApiCleanBackgroundService> Logger { get; } = logger;

    /// <summary>
    /// Сервис PolynomApi.
    /// </summary>
    public IPolynomApiService PolynomApiService { get; } = polynomApiService;

    #endregion

    #region Методы

    /// <inheritdoc />
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        Logger.LogInformation("Polynom Api Clean Service Start");

        // A cancellation during this first wait throws before the try block is entered, so neither
        // Clear nor the stop message runs in that case.
        await Task.Delay(TimeSpan.FromMinutes(2), stoppingToken);

        try
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                PolynomApiService.Clean();
                try
                {
                    // If the host stops during this wait, the cancellation is caught and Clear
                    // removes every stored session. The loop then exits because the token is
                    // cancelled.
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
            Logger.LogInformation("Polynom Api Clean Service Stop");
        }
    }

    #endregion
}
