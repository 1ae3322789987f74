/*
 * Hosted service that initializes ProductsKitsService during host startup, when that service is
 * registered, and does nothing on shutdown.
 */
using Welletec.Polynom.Web.Sso;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Server.Service
{
    internal class ServerInitializationService : IHostedService
    {
        private readonly IConfiguration _configuration;
        private readonly ProductsKitsService _productsKitsService;

        public ServerInitializationService(IConfiguration configuration, IServiceProvider services)
        {
            _configuration = configuration;
            // GetService returns null when the service is not registered. In that case StartAsync
            // skips initialization instead of failing.
            _productsKitsService = services.GetService<ProductsKitsService>();
        }

        public async Task StartAsync(CancellationToken stoppingToken)
        {
            if (_productsKitsService != null)
            {
                // The token given to StartAsync is passed through, so the host can cancel
                // initialization while it is starting.
                await _productsKitsService.InitializeAsync(stoppingToken);
            }
        }

        public Task StopAsync(CancellationToken stoppingToken)
        {
            return Task.CompletedTask;
        }
    }
}
