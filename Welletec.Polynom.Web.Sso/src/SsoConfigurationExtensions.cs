/*
 * Registers the SSO HTTP clients and the product kits service, but only when an SSO URL is
 * configured. AddSsoServices first trims the configured URL to scheme, host and port and writes
 * the result back into configuration. It then registers a typed HttpClient with that base address
 * for each API client, and ProductsKitsService as a singleton.
 */
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Web.Sso.ApiClients;
using Welletec.Polynom.Web.Sso.ApiClients.Interface;
using Welletec.Polynom.Web.Conf;

namespace Welletec.Polynom.Web.Sso
{
    public static class SsoConfigurationExtensions
    {
        /// <summary>
        /// Adds SSO login services to the service collection.
        /// </summary>
        public static IServiceCollection AddSsoServices(
            this IServiceCollection services,
            IConfiguration configuration,
            ILogger logger)
        {
            var ssoUrl = CorrectSsoUrl(configuration);
            // With no URL, only a warning is logged and no SSO types are registered.
            if (string.IsNullOrEmpty(ssoUrl))
            {
                logger.LogWarning("SSO registration missed.");
                return services;
            }

            services.AddHttpClient();
            services.AddSsoApiClients(ssoUrl);
            services.AddSingleton<ProductsKitsService>();

            return services;
        }

        /// <summary>
        /// Корректировка Url сервиса.
        /// Остаются только схема, хост и порт.
        /// </summary>
        private static string? CorrectSsoUrl(this IConfiguration configuration)
        {
            var ssoConf = configuration.GetSsoConf();
            var ssoUrl = ssoConf.Url;
            if (String.IsNullOrEmpty(ssoUrl))
            {
                return null;
            }

            try
            {
                // Example: an https URL on port 8443 with a path and query gives scheme, host and
                // ":8443". The same URL on port 443 drops the port, because IsDefaultPort is true.
                var uri = new Uri(ssoUrl);
                var baseUri = uri.Scheme + "://" + uri.Host;
                if (uri.IsDefaultPort == false)
                {
                    baseUri += $":{uri.Port}";
                }

                // Writes the trimmed value back, so later readers of Sso:url get the same base.
                configuration["Sso:url"] = baseUri;
                return baseUri;
            }
            catch (UriFormatException)
            {
                // A string that Uri cannot parse, such as a relative one, is returned unchanged
                // and configuration is left as it is.
                return ssoUrl;
            }
        }

        private static IServiceCollection AddSsoApiClients(
            this IServiceCollection services,
            string ssoUrl)
        {
            services
                .AddApiClient<IAuthApiClient, AuthApiClient>(ssoUrl)
                .AddApiClient<IProductsKitsApiClient, ProductsKitsApiClient>(ssoUrl);

            return services;
        }

        /// <summary>
        /// The attribute keeps TImplementation's public constructors under trimming, because the
        /// typed client factory creates it through a constructor. The lambda runs for each client
        /// created and parses ssoUrl at that point.
        /// </summary>
        private static IServiceCollection AddApiClient<TClient, [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicConstructors)] TImplementation>(
            this IServiceCollection services,
            string ssoUrl)
            where TClient : class
            where TImplementation: class, TClient
        {
            services
                .AddHttpClient<TClient, TImplementation>(client =>
                {
                    client.BaseAddress = new Uri(ssoUrl);
                });

            return services;
        }
    }
}
