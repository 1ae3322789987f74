/*
 * Registers the Polynom web API data-source services with the dependency injection container.
 * ConfigurePolynomApi runs the reflection and validation setup before these service registrations.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;
using Welletec.Polynom.Web.Api.Data.Sources.Search;
using Welletec.Polynom.Web.Api.Data.Sources.Services;
using Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;
using Welletec.Polynom.Web.Api.Data.Validation;
using Welletec.Polynom.Web.Api.Plugins.Core.Storage;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Api.Data.Sources;

public static class SourcesConfigureExtensions
{
    /// <summary>
    /// Entry point: the three setup steps run in this order on the same collection.
    /// </summary>
    public static void ConfigurePolynomApi(this IServiceCollection services)
    {
        services.ConfigureReflection();
        services.ConfigureValidation();
        services.ConfigureServices();
    }

    public static void ConfigureServices(this IServiceCollection services)
    {
        // A scoped registration gives one instance per scope, such as a request. Every other
        // service registered here is a singleton shared for the container's lifetime.
        services.AddScoped<ICommonDataService, CommonDataService>();
        services.AddSingleton<IAnonymousPolynomApiService, AnonymousPolynomApiService>();
        // Registered by concrete type, so consumers resolve PolynomStorageService itself rather
        // than an interface, as with FullTextSearchPrepareService and MeasureUnitCacheService.
        services.AddSingleton<PolynomStorageService>();
        services.AddSingleton<IPolynomApiService, PolynomApiService>();
        services.AddSingleton<FullTextSearchPrepareService>();
        services.AddSingleton<IFileManagerService, FileManagerService>();
        services.AddSingleton<IPluginStoragePathProvider, PluginStoragePathProvider>();
        services.AddSingleton<MeasureUnitCacheService>();
    }
}
