/*
 * Registers the scoped HTTP-context, authorization and plugin-authorization services. Also
 * registers ServerConf as a scoped value produced by a factory that reads configuration.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Core.Interfaces;
using Welletec.Polynom.Web.Server.Service;

namespace Welletec.Polynom.Web.Server.Configure
{
	public static class ConfigureServices
	{
        public static void AddServices(this IServiceCollection services)
		{
			services.AddScoped<IHttpContextService, HttpContextService>();
			services.AddScoped<IPolynomAuthorizationService, PolynomAuthorizationService>();
			services.AddScoped<IPluginAuthorizationService, PluginAuthorizationService>();
		}
        public static IServiceCollection AddServerConf(this IServiceCollection services)
        {
            return services.AddScoped<ServerConf>(provider =>
            {
                var config = provider.GetService<IConfiguration>();
                // Falls back to a default ServerConf if IConfiguration cannot be resolved or
                // GetServerConf returns null. The factory runs once per scope, so each request
                // reads configuration again.
                return config?.GetServerConf() ?? new ServerConf();
            });
        }
    }
}
