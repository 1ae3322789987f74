/*
 * Lets the host integrate with systemd when run as a systemd service.
 */
using Microsoft.Extensions.Hosting;

namespace Welletec.Polynom.Web.Server.Configure
{
    internal static class SystemServiceSupport
    {
        public static IHostBuilder AddSystemServiceSupport(this IHostBuilder builder) => builder.UseSystemd();
    }
}
