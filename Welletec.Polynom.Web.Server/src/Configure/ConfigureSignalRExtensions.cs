/*
 * Registers SignalR with timeout options for PolynomHub and a singleton IPolynomApiEventsHub, then
 * maps the hub at /polynom-hub over WebSockets only.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Server.Hubs;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Routing;

namespace Welletec.Polynom.Web.Server.Configure
{
    internal static class ConfigureSignalRExtensions
    {
        public static void ConfigureSignalR(this IServiceCollection services)
        {
            services.AddSignalR()
            .AddHubOptions<PolynomHub>(options =>
            {
                // Against the 15-second keep-alive, a client that falls silent for 120 seconds is
                // dropped after about 8 missed pings.
                options.ClientTimeoutInterval = TimeSpan.FromSeconds(120);
                options.KeepAliveInterval = TimeSpan.FromSeconds(15);
                // Exception details from hub methods are sent to clients.
                options.EnableDetailedErrors = true;
            });

            services.AddSingleton<IPolynomApiEventsHub, PolynomApiEventsHub>();
        }

        public static void ConfigureSignalR(this IEndpointRouteBuilder endpoints)
        {
            endpoints.MapHub<PolynomHub>("/polynom-hub", options =>
            {
                // There is no fallback to Server-Sent Events or long polling, so clients that
                // cannot open a WebSocket cannot connect.
                options.Transports = HttpTransportType.WebSockets;
                options.TransportSendTimeout = TimeSpan.FromSeconds(120);
            });
        }
    }
}
