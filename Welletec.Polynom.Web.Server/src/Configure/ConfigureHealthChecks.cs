/*
 * Registers TimeoutHealthChecker under its own name and serves the combined health result at
 * /health. The service overload must run before the app one.
 */
using Welletec.Polynom.Web.Server.HealthChecks;
using Microsoft.AspNetCore.Builder;

namespace Welletec.Polynom.Web.Server.Configure
{
	internal static class ConfigureHealthChecks
	{
		public static void ConfigureHealthCheck(this IServiceCollection services)
		{
			services.AddHealthChecks().AddCheck<TimeoutHealthChecker>("TimeoutHealthChecker");
		}
	
		public static void ConfigureHealthCheck(this IApplicationBuilder app)
		{
			app.UseHealthChecks("/health");
		}
	}
}
