/*
 * Makes the culture current at startup the default for new threads. Also offers UseCulture, which
 * adds CultureMiddleware to the request pipeline.
 */
using System.Globalization;
using Welletec.Polynom.Web.Api.Helpers;

namespace Welletec.Polynom.Web.Server.Configure
{
	public static class ConfigureCultureExtensions
	{
		public static void ConfigureCulture(this IApplicationBuilder app, IWebHostEnvironment env)
		{
			// The culture is captured once, when this method is called. Threads started later use
			// it instead of the operating-system default.
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = culture;
		}

		public static IApplicationBuilder UseCulture(this IApplicationBuilder builder)
		{
			return builder.UseMiddleware<CultureMiddleware>();
		}
	}
}
