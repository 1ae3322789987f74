/*
 * Keeps one anonymous API object per storage name, matched without regard to case, so repeated
 * requests for a storage share its session. On a miss it reads the storage definition from
 * PolynomStorageService. It then builds a session definition that connects to the application
 * server address and port from configuration. Failures are logged and rethrown.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Api;
using Welletec.Polynom.Tools.Config;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;
using Welletec.Polynom.Web.Conf;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using System;
using System.Collections.Concurrent;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi
{
    /// <inheritdoc />
    public class AnonymousPolynomApiService : IAnonymousPolynomApiService
    {
        private readonly IServiceProvider _services;
        private readonly ILogger<AnonymousPolynomApiService> _logger;
        private readonly AppServerConf _config;
        private PolynomStorageService PolynomStorageService { get; set; }

        /// <summary>
        /// Keys compare case-insensitively, so 'Main' and 'main' share one entry; entries are not
        /// removed in this class.
        /// </summary>
        private readonly ConcurrentDictionary<string, IAnonymousPolynomApi> _cache = new(StringComparer.OrdinalIgnoreCase);

        public AnonymousPolynomApiService(IServiceProvider services, ILogger<AnonymousPolynomApiService> logger)
        {
            var configuration = services.GetRequiredService<IConfiguration>();
            PolynomStorageService = new PolynomStorageService(configuration);
            _config = configuration.GetAppServerConf();


            _services = services;
            _logger = logger;
        }

        public IAnonymousPolynomApi GetApi(string storageName)
        {
            try
            {
                // A null name is stored under the empty key, although the lookup below still
                // receives the original null. Under a race the factory may run more than once, and
                // only one result is kept. If the factory throws, nothing is added and the next
                // call tries again.
                return _cache.GetOrAdd(
                    storageName ?? string.Empty,
                    _ =>
                    {
                        // Only StorageId and DisplayName are taken from this definition; the
                        // connection is built from configuration instead.
                        var definition = PolynomStorageService.GetSessionDefinitionByName(storageName);
                        return new AnonymousPolynomApi(
                        new SessionDefinition
                        {
                            StorageId = definition.StorageId,
                            DisplayName = definition.DisplayName,
                            Connection = new ConnectionDto
                            {
                                Name = "Anonymous Session",
                                Address = _config.Address,
                                Port = _config.Port
                            }
                        },
                            _services,
                        _services.GetRequiredService<IPolynomApiEventsHub>(),
                        _services.GetRequiredService<MeasureUnitCacheService>());
                    });
            }
            catch (Exception e)
            {
                // After logging, throw; rethrows the same exception with its original stack trace.
                _logger.LogError(e, "{Message}", e.Message);
                throw;
            }
        }
    }
}
