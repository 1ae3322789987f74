/*
 * Registers a configured set of Polynom API clients and the authorization pieces they depend on
 * into a dependency injection container. The options are built and checked at once, so missing
 * settings fail during registration rather than on first use. The options then decide which token
 * storage is registered, and the same instance supplies the base address of one named HttpClient.
 * That client gets an authorization message handler in its pipeline, and every API client type is
 * registered as transient and built from it, so all of them share the base address, handler chain
 * and token services. Most supporting services use TryAdd, which leaves an existing registration
 * of the same service type in place.
 */
using Welletec.Polynom.Web.Api.Client.Auth;
using Welletec.Polynom.Web.Api.Client.Services;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

namespace Welletec.Polynom.Web.Api.Client;

/// <summary>
/// Provides extension methods for registering Polynom API clients in an <see cref="IServiceCollection"/>.
/// </summary>
public static class PolynomApiClientServiceCollectionExtensions
{
    /// <summary>
    /// Adds Polynom API clients and related services to the service collection.
    /// This overload allows to use default configuration and default primary HTTP message handler.
    /// </summary>
    /// <param name="services">Service collection to configure.</param>
    /// <param name="configure">Optional action used to configure <see cref="PolynomApiClientOptions"/>.</param>
    /// <returns>The same <paramref name="services"/> instance.</returns>
    public static IServiceCollection AddPolynomApiClient(
        this IServiceCollection services,
        Action<PolynomApiClientOptions>? configure = null)
    {
        // Passing null for the handler factory makes the overload below skip
        // ConfigurePrimaryHttpMessageHandler, so the HTTP client factory's default primary handler
        // is used.
        return services.AddPolynomApiClient(configure, null);
    }

    /// <summary>
    /// Adds Polynom API clients and related services to the service collection.
    /// </summary>
    /// <param name="services">Service collection to configure.</param>
    /// <param name="configure">Optional action used to configure <see cref="PolynomApiClientOptions"/>.</param>
    /// <param name="primaryHandlerFactory">Optional factory used to configure the primary HTTP message handler.</param>
    /// <returns>The same <paramref name="services"/> instance.</returns>
    /// <exception cref="InvalidOperationException">
    /// Thrown when <see cref="PolynomApiClientOptions.BaseAddress"/> is not configured.
    /// </exception>
    public static IServiceCollection AddPolynomApiClient(
        this IServiceCollection services,
        Action<PolynomApiClientOptions>? configure,
        Func<IServiceProvider, HttpMessageHandler>? primaryHandlerFactory)
    {
        // The options object is created and configured here, during registration, not through the
        // options pattern. Every value read below is fixed at this moment, and the lambdas further
        // down capture this same instance.
        var options = new PolynomApiClientOptions();
        configure?.Invoke(options);

        // Without a configure action, or if it leaves BaseAddress null, registration stops here
        // before anything is added to the collection.
        if (options.BaseAddress is null)
        {
            throw new InvalidOperationException("BaseAddress must be configured.");
        }

        // TryAddSingleton only adds when no PolynomApiClientOptions is registered yet, so on a
        // second call the first options instance stays the one resolved directly, while the rest
        // of this method still uses the new one.
        services.TryAddSingleton(options);
        // Options.Create wraps this same object, so code that injects
        // IOptions<PolynomApiClientOptions> and code that injects the options class directly read
        // the same values.
        services.TryAddSingleton<IOptions<PolynomApiClientOptions>>(Options.Create(options));

        // The token storages below resolve TimeProvider from the container, so a host or test can
        // register its own provider before this call and it is kept.
        services.TryAddSingleton(TimeProvider.System);

        // Registers the ASP.NET Core data protection services that DataProtectionTokenProtector
        // depends on. Unlike the TryAdd calls it is not guarded, but it is called on each
        // invocation.
        services.AddDataProtection();
        services.TryAddSingleton<ITokenProtector, DataProtectionTokenProtector>();

        // Exactly one ITokenStorage factory is registered, chosen by PersistTokens: the file-based
        // storage when true, the in-memory one otherwise.
        if (options.PersistTokens)
        {
            // A persisted store has nowhere to write without a path, so a null, empty or
            // whitespace-only TokenStoragePath fails registration when PersistTokens is on.
            if (string.IsNullOrWhiteSpace(options.TokenStoragePath))
            {
                throw new InvalidOperationException("TokenStoragePath must be configured when PersistTokens is enabled.");
            }

            // The factory runs on first resolution, not now. The null-forgiving operator relies on
            // the whitespace check just above, and the protector and TimeProvider come from the
            // container at that time.
            services.TryAddSingleton<ITokenStorage>(sp =>
                new FileTokenStorage(
                    options.TokenStoragePath!,
                    sp.GetRequiredService<ITokenProtector>(),
                    sp.GetRequiredService<TimeProvider>()));
        }
        else
        {
            // Same dependencies as the file-based storage except the path.
            services.TryAddSingleton<ITokenStorage>(sp =>
                new InMemoryTokenStorage(
                    sp.GetRequiredService<ITokenProtector>(),
                    sp.GetRequiredService<TimeProvider>()));
        }

        // AuthorizationService is registered under its own type so the forwarding below can
        // resolve it.
        services.TryAddSingleton<AuthorizationService>();
        // ITokenRefresher forwards to the AuthorizationService singleton instead of creating its
        // own, so both service types give the same instance and share its state.
        services.TryAddSingleton<ITokenRefresher>(sp => sp.GetRequiredService<AuthorizationService>());

        services.TryAddSingleton<ILoginApiClientFactory, ScopeLoginApiClientFactory>();

        // AddHttpMessageHandler below resolves this handler from the container each time the
        // factory builds a handler pipeline for the named client, so it has to be registered.
        services.AddTransient<AuthorizationMessageHandler>();

        // ClientName links this registration to every CreateClient call below. A client created
        // under a different name would lack the base address and the authorization handler.
        var httpClient = services
            .AddHttpClient(options.ClientName, client =>
            {
                // Runs each time a client with this name is created and reads the captured
                // options, so every API client gets this BaseAddress as the root for its requests.
                client.BaseAddress = options.BaseAddress;
            })
            .AddHttpMessageHandler<AuthorizationMessageHandler>();

        // When a factory is given, it replaces the innermost handler, and the authorization
        // handler is placed in front of it.
        if (primaryHandlerFactory is not null)
        {
            // The factory receives the service provider, so the handler it returns can use other
            // registered services.
            httpClient.ConfigurePrimaryHttpMessageHandler(primaryHandlerFactory);
        }


        #region API

        // Every API client below follows this pattern: each resolution asks IHttpClientFactory for
        // a new HttpClient named ClientName and passes it to the constructor, so all clients share
        // the configured base address and authorization handler. AddTransient appends instead of
        // checking, so calling this method twice adds a second registration for each client, and a
        // single resolution returns the last one.
        services.AddTransient(sp => new AllPartSizesApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new AssortmentInstancesApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new AssortmentsApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new BackgroundTaskApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ClassificationObjectApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new CommonApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ConceptApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ConceptPropertySourceApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new DocumentCatalogApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new DocumentApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new DocumentGroupApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new DocumentOwnerApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ElementCatalogApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ElementApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ElementGroupApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new EventLogApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new FavoritesCatalogApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new FavoritesApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new FavoritesGroupApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new FileApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new FormulaApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new LicenseApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new LinkApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new LinkDefinitionApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new LinkInstanceApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new LoginApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new MaterialsApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new MeasureApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new MeasureEntityApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new MeasureUnitApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new OwnedDocumentApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new PermissionApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new PropertyApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new PropertyDefinitionCatalogApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new PropertyDefinitionApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new PropertyDefinitionGroupApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new PropertyOwnerApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new RecentItemApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ReferenceApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new RestrictedListApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new RoleApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new RootApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new SearchApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new SecurityApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new SsoApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new StandardSizesApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new StorageApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new TableApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new TicketApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new TreeApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new UserApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new UserOptionsApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ViewpointCatalogApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ViewpointApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));
        services.AddTransient(sp => new ViewpointGroupApiClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName)));

        #endregion

        // Returning the collection that was passed in lets callers chain further registrations.
        return services;
    }
}
