/*
 * Reports health from two signals: the client count of the injected API service and a millisecond
 * value from TimeoutChecker. The count is checked first, and above the limit it returns Unhealthy
 * at once. Otherwise the millisecond value alone picks Healthy, Degraded or Unhealthy.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Server.HealthChecks
{
    public class TimeoutHealthChecker : IHealthCheck
    {
        private const int DegradedLevel = 2000;
        private const int UnhealthyLevel = 5000;
        /// <summary>
        /// The check is strictly greater-than, so 1500 clients still passes and 1501 is Unhealthy.
        /// </summary>
        private const int MaxCountClients = 1500;

        private IPolynomApiService PolynomApiService { get; }
        public TimeoutHealthChecker(IPolynomApiService polynomApiService)
        {
            PolynomApiService = polynomApiService;
        }

        private long TimeoutChecker()
        {
            var stopwatch = Stopwatch.StartNew();
            stopwatch.Stop();
            return stopwatch.ElapsedMilliseconds;
        }

        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            // Nothing in this method is asynchronous. Awaiting a completed task only satisfies the
            // async signature.
            await Task.CompletedTask;
            var count = PolynomApiService.Count;
            if (count > MaxCountClients)
            {
                return HealthCheckResult.Unhealthy("Большое количество клиентов");
            }

            var result = TimeoutChecker();
            // Example: 1999 ms is Healthy, 2000 to 4999 ms is Degraded, and 5000 ms or more is
            // Unhealthy.
            return result switch
            {
                < DegradedLevel => HealthCheckResult.Healthy("Система функционирует хорошо"),
                < UnhealthyLevel => HealthCheckResult.Degraded("Снижение качества работы системы"),
                _ => HealthCheckResult.Unhealthy("Система в нерабочем состоянии. Необходим ее перезапуск."),
            };
        }
    }
}
