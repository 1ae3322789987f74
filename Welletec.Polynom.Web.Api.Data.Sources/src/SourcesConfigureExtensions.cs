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

/// <summary>
/// Методы расширения документаолого Api из источников данных.
/// </summary>
public static class SourcesConfigureExtensions
{
	/// <summary>
	/// Регистрация компонентов документалогического Api на источниках данных.
	/// </summary>
	/// <param name="services">Регистратор компонентов системы внедрения зависимостей.</param>
	public static void ConfigurePolynomApi(this IServiceCollection services)
	{
		services.ConfigureReflection();
		services.ConfigureValidation();
		// If a service type is registered twice, the last registration wins when a single instance
		// is resolved, so this order decides it.
		services.ConfigureServices();
	}

	/// <summary>
	/// Регистрация компонентов документалогического Api на источниках данных.
	/// </summary>
	/// <param name="services">Регистратор компонентов системы внедрения зависимостей.</param>
	public static void ConfigureServices(this IServiceCollection services)
	{
		// Scoped gives one instance per request scope; the singletons below must not take it as a
		// constructor dependency, or they would keep the first scope's instance.
		services.AddScoped<ICommonDataService, CommonDataService>();

		services.AddSingleton<IAnonymousPolynomApiService, AnonymousPolynomApiService>();
		// Registered by concrete type only, so consumers must ask for PolynomStorageService
		// itself; the same holds for FullTextSearchPrepareService and MeasureUnitCacheService.
		services.AddSingleton<PolynomStorageService>();
		services.AddSingleton<IPolynomApiService, PolynomApiService>();
		services.AddSingleton<FullTextSearchPrepareService>();
		services.AddSingleton<IFileManagerService, FileManagerService>();
		services.AddSingleton<IPluginStoragePathProvider, PluginStoragePathProvider>();
		services.AddSingleton<MeasureUnitCacheService>();
	}
}
