/*
 * Checks that the PolynomApps folder exists under the web server path, logging a localized error
 * if it does not. Also configures forwarded-header handling for requests that arrive through a
 * proxy.
 */
using System.IO;
using Welletec.Polynom.Web.Env;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.HttpOverrides;

namespace Welletec.Polynom.Web.Server.Configure
{
	public static class ConfigureExtension
	{
		public static bool CheckPolynomAppsPath(this IApplicationBuilder app, ILogger logger)
		{
			var polynomAppsPath = Path.Combine(WebServerEnvironment.WebServerPath, "PolynomApps"); 
			if (!Directory.Exists(polynomAppsPath))
			{
				// The logger may be null, in which case nothing is logged, but false is still
				// returned.
				logger?.LogError(string.Format(ErrorStrings.PolynomAppsDirectoryNotExist, polynomAppsPath));
				return false;
			}
			return true;
		}
	
		public static void ConfigureForwardedHeaders(this IServiceCollection services)
		{
			services.Configure<ForwardedHeadersOptions>(options =>
			{
				// Only the client IP and the scheme are taken from proxy headers. X-Forwarded-Host
				// is not applied.
				options.ForwardedHeaders =
					ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto;
			});
		}
	
	}
}
