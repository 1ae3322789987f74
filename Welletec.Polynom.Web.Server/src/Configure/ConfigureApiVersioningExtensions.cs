/*
 * Registers API versioning so that requests without a version are served as version 1.0 and
 * responses report the supported versions. It then sets up the API explorer to group endpoints by
 * version.
 */
using Asp.Versioning;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Server.Configure
{
    public static class ConfigureApiVersioningExtensions
    {
        /// <summary>
        /// Конфигурирует версии апи.
        /// </summary>
        /// <param name="services"></param>
        public static void ConfigureApiVersioning(this IServiceCollection services)
        {
            services.AddApiVersioning(options =>
            {
                options.DefaultApiVersion = new ApiVersion(1, 0);
                options.AssumeDefaultVersionWhenUnspecified = true;
                options.ReportApiVersions = true;
            })
            .AddApiExplorer(options =>
            {
                // With this format, version 1.0 gets the group name v1. The version also replaces
                // the version placeholder in route templates.
                options.GroupNameFormat = "'v'VVV";
                options.SubstituteApiVersionInUrl = true;
            });
        }
    }
}
