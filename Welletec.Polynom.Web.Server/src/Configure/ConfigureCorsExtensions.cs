/*
 * Registers a named CORS policy that accepts any header, method and origin. SetIsOriginAllowed(_
 * => true) lets every origin pass.
 */
using Microsoft.AspNetCore.Cors.Infrastructure;

namespace Welletec.Polynom.Web.Server.Configure
{
	public static class ConfigureCorsExtensions
	{
		public static void ConfigureCors(this IServiceCollection services)
		{
			services.AddCors(options =>
			{
				options.AddPolicy(ConfigureConst.CorsPolicy, builder => builder
					.AllowAnyHeader()
					.AllowAnyMethod()
					.AllowAnyOrigin()
					.SetIsOriginAllowed(_ => true));
			});
		}
	}
}
