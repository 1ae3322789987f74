/*
 * Builds one authenticated HTTP handler chain and hands out typed API clients that all send
 * through it. The constructor validates the options, chooses file-backed or in-memory token
 * storage, and wraps the transport handler in an AuthorizationMessageHandler. It then creates an
 * AuthorizationService over the same storage and registers that service with the handler as its
 * token refresher. Every Create method builds a fresh HttpClient over the shared handler without
 * giving it ownership, so the handler lives until the factory itself is disposed. Dispose tears
 * down the service first, then the handler, and does so at most once.
 */
using System.Net.Http;

using Welletec.Polynom.Web.Api.Client.Auth;
using Welletec.Polynom.Web.Api.Client.Services;

using Microsoft.AspNetCore.DataProtection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Welletec.Polynom.Web.Api.Client;

public sealed class PolynomApiClientFactory : IDisposable
{
    /// <summary>
    /// Kept only so CreateApiClient can copy BaseAddress onto each new HttpClient.
    /// </summary>
    private readonly PolynomApiClientOptions _options;
    /// <summary>
    /// Head of the chain: AuthorizationMessageHandler with either the supplied primary handler or a
    /// new HttpClientHandler inside it. It is shared by every client this factory creates and is
    /// released only in Dispose.
    /// </summary>
    private readonly HttpMessageHandler _apiHandler;
    /// <summary>
    /// Set on the first Dispose call so that later calls return without disposing anything twice.
    /// </summary>
    private bool _disposed;

    /// <summary>
    /// A null timeProvider falls back to TimeProvider.System. A null loggerFactory leaves both
    /// loggers null. A supplied primaryHandler becomes the innermost handler in place of a new
    /// HttpClientHandler.
    /// </summary>
    public PolynomApiClientFactory(
        PolynomApiClientOptions options,
        ITokenProtector protector,
        TimeProvider? timeProvider = null,
        ILoggerFactory? loggerFactory = null,
        HttpMessageHandler? primaryHandler = null)
    {
        // Throws before any storage or handler is created, so a missing BaseAddress leaves nothing
        // to clean up.
        _ = options.BaseAddress ?? throw new InvalidOperationException("BaseAddress must be configured.");
        // Persisting needs a real path: a null, empty or whitespace-only path such as "  " is
        // rejected here.
        if (options.PersistTokens && string.IsNullOrWhiteSpace(options.TokenStoragePath))
        {
            throw new InvalidOperationException("TokenStoragePath must be configured when PersistTokens is enabled.");
        }

        _options = options;
        // One clock is resolved here and passed to both the storage and the authorization service.
        TimeProvider timeProviderOrDefault = timeProvider ?? TimeProvider.System;
        // Created once and given to both the handler and the service, so they share one token
        // store.
        ITokenStorage storage = options.PersistTokens
            ? new FileTokenStorage(options.TokenStoragePath, protector, timeProviderOrDefault)
            : new InMemoryTokenStorage(protector, timeProviderOrDefault);
        // Built before the service because the login client lambda below calls CreateApiClient,
        // which reads _apiHandler. The refresher argument is null for now and is set once the
        // service exists.
        _apiHandler = new AuthorizationMessageHandler(
            storage,
            Options.Create(options),
            null,
            loggerFactory?.CreateLogger<AuthorizationMessageHandler>())
        {
            InnerHandler = primaryHandler ?? new HttpClientHandler()
        };

        // The lambda is deferred and captures this. Each call yields a LoginApiClient that sends
        // through the same authenticated handler chain as the typed clients.
        ManualLoginApiClientFactory manualLoginApiClientFactory = new(() => new LoginApiClient(this.CreateApiClient()));
        // This HttpClient is created without _apiHandler, so requests made through it skip the
        // authorization handler.
        SingleHttpClientFactory authorizationHttpClientFactory = new(() => new HttpClient());
        // The service receives its own Options.Create wrapper around the same options object.
        // Right after this, it is assigned as the handler's TokenRefresher, which links the
        // handler and the service to each other.
        this.Authorization = new AuthorizationService(
            storage,
            Options.Create(options),
            manualLoginApiClientFactory,
            authorizationHttpClientFactory,
            timeProviderOrDefault,
            loggerFactory?.CreateLogger<AuthorizationService>());

        ((AuthorizationMessageHandler)this._apiHandler).TokenRefresher = this.Authorization;
    }

    /// <summary>
    /// Exposes the one AuthorizationService wired into the handler chain; Dispose releases it.
    /// </summary>
    public AuthorizationService Authorization { get; }

    /// <summary>
    /// Passing disposeHandler: false means disposing a returned client leaves the shared handler
    /// usable by the others. BaseAddress is copied from the options so that relative request URIs
    /// resolve against it.
    /// </summary>
    public HttpClient CreateApiClient()
    {
        return new HttpClient(this._apiHandler, disposeHandler: false)
        {
            BaseAddress = this._options.BaseAddress
        };
    }

    /// <summary>
    /// Each Create method follows the same pattern: it gets a new HttpClient from CreateApiClient
    /// and passes it to the typed client's constructor.
    /// </summary>
    public AllPartSizesApiClient CreateAllPartSizesApiClient()
    {
        return new AllPartSizesApiClient(this.CreateApiClient());
    }

    public AssortmentInstancesApiClient CreateAssortmentInstancesApiClient()
    {
        return new AssortmentInstancesApiClient(this.CreateApiClient());
    }

    public AssortmentsApiClient CreateAssortmentsApiClient()
    {
        return new AssortmentsApiClient(this.CreateApiClient());
    }

    public BackgroundTaskApiClient CreateBackgroundTaskApiClient()
    {
        return new BackgroundTaskApiClient(this.CreateApiClient());
    }

    public ClassificationObjectApiClient CreateClassificationObjectApiClient()
    {
        return new ClassificationObjectApiClient(this.CreateApiClient());
    }

    public CommonApiClient CreateCommonApiClient()
    {
        return new CommonApiClient(this.CreateApiClient());
    }

    public ConceptApiClient CreateConceptApiClient()
    {
        return new ConceptApiClient(this.CreateApiClient());
    }

    public ConceptPropertySourceApiClient CreateConceptPropertySourceApiClient()
    {
        return new ConceptPropertySourceApiClient(this.CreateApiClient());
    }

    public DocumentCatalogApiClient CreateDocumentCatalogApiClient()
    {
        return new DocumentCatalogApiClient(this.CreateApiClient());
    }

    public DocumentApiClient CreateDocumentApiClient()
    {
        return new DocumentApiClient(this.CreateApiClient());
    }

    public DocumentGroupApiClient CreateDocumentGroupApiClient()
    {
        return new DocumentGroupApiClient(this.CreateApiClient());
    }

    public DocumentOwnerApiClient CreateDocumentOwnerApiClient()
    {
        return new DocumentOwnerApiClient(this.CreateApiClient());
    }

    public ElementCatalogApiClient CreateElementCatalogApiClient()
    {
        return new ElementCatalogApiClient(this.CreateApiClient());
    }

    public ElementApiClient CreateElementApiClient()
    {
        return new ElementApiClient(this.CreateApiClient());
    }

    public ElementGroupApiClient CreateElementGroupApiClient()
    {
        return new ElementGroupApiClient(this.CreateApiClient());
    }

    public EventLogApiClient CreateEventLogApiClient()
    {
        return new EventLogApiClient(this.CreateApiClient());
    }

    public FavoritesCatalogApiClient CreateFavoritesCatalogApiClient()
    {
        return new FavoritesCatalogApiClient(this.CreateApiClient());
    }

    public FavoritesApiClient CreateFavoritesApiClient()
    {
        return new FavoritesApiClient(this.CreateApiClient());
    }

    public FavoritesGroupApiClient CreateFavoritesGroupApiClient()
    {
        return new FavoritesGroupApiClient(this.CreateApiClient());
    }

    public FileApiClient CreateFileApiClient()
    {
        return new FileApiClient(this.CreateApiClient());
    }

    public FormulaApiClient CreateFormulaApiClient()
    {
        return new FormulaApiClient(this.CreateApiClient());
    }

    public LicenseApiClient CreateLicenseApiClient()
    {
        return new LicenseApiClient(this.CreateApiClient());
    }

    public LinkApiClient CreateLinkApiClient()
    {
        return new LinkApiClient(this.CreateApiClient());
    }

    public LinkDefinitionApiClient CreateLinkDefinitionApiClient()
    {
        return new LinkDefinitionApiClient(this.CreateApiClient());
    }

    public LinkInstanceApiClient CreateLinkInstanceApiClient()
    {
        return new LinkInstanceApiClient(this.CreateApiClient());
    }

    /// <summary>
    /// Built the same way as the login clients the authorization service obtains through its
    /// factory lambda.
    /// </summary>
    public LoginApiClient CreateLoginApiClient()
    {
        return new LoginApiClient(this.CreateApiClient());
    }

    public MaterialsApiClient CreateMaterialsApiClient()
    {
        return new MaterialsApiClient(this.CreateApiClient());
    }

    public MeasureApiClient CreateMeasureApiClient()
    {
        return new MeasureApiClient(this.CreateApiClient());
    }

    public MeasureEntityApiClient CreateMeasureEntityApiClient()
    {
        return new MeasureEntityApiClient(this.CreateApiClient());
    }

    public MeasureUnitApiClient CreateMeasureUnitApiClient()
    {
        return new MeasureUnitApiClient(this.CreateApiClient());
    }

    public OwnedDocumentApiClient CreateOwnedDocumentApiClient()
    {
        return new OwnedDocumentApiClient(this.CreateApiClient());
    }

    public PermissionApiClient CreatePermissionApiClient()
    {
        return new PermissionApiClient(this.CreateApiClient());
    }

    public PropertyApiClient CreatePropertyApiClient()
    {
        return new PropertyApiClient(this.CreateApiClient());
    }

    public PropertyDefinitionCatalogApiClient CreatePropertyDefinitionCatalogApiClient()
    {
        return new PropertyDefinitionCatalogApiClient(this.CreateApiClient());
    }

    public PropertyDefinitionApiClient CreatePropertyDefinitionApiClient()
    {
        return new PropertyDefinitionApiClient(this.CreateApiClient());
    }

    public PropertyDefinitionGroupApiClient CreatePropertyDefinitionGroupApiClient()
    {
        return new PropertyDefinitionGroupApiClient(this.CreateApiClient());
    }

    public PropertyOwnerApiClient CreatePropertyOwnerApiClient()
    {
        return new PropertyOwnerApiClient(this.CreateApiClient());
    }

    public RecentItemApiClient CreateRecentItemApiClient()
    {
        return new RecentItemApiClient(this.CreateApiClient());
    }

    public ReferenceApiClient CreateReferenceApiClient()
    {
        return new ReferenceApiClient(this.CreateApiClient());
    }

    public RestrictedListApiClient CreateRestrictedListApiClient()
    {
        return new RestrictedListApiClient(this.CreateApiClient());
    }

    public RoleApiClient CreateRoleApiClient()
    {
        return new RoleApiClient(this.CreateApiClient());
    }

    public RootApiClient CreateRootApiClient()
    {
        return new RootApiClient(this.CreateApiClient());
    }

    public SearchApiClient CreateSearchApiClient()
    {
        return new SearchApiClient(this.CreateApiClient());
    }

    public SecurityApiClient CreateSecurityApiClient()
    {
        return new SecurityApiClient(this.CreateApiClient());
    }

    public SsoApiClient CreateSsoApiClient()
    {
        return new SsoApiClient(this.CreateApiClient());
    }

    public StandardSizesApiClient CreateStandardSizesApiClient()
    {
        return new StandardSizesApiClient(this.CreateApiClient());
    }

    public StorageApiClient CreateStorageApiClient()
    {
        return new StorageApiClient(this.CreateApiClient());
    }

    public TableApiClient CreateTableApiClient()
    {
        return new TableApiClient(this.CreateApiClient());
    }

    public TicketApiClient CreateTicketApiClient()
    {
        return new TicketApiClient(this.CreateApiClient());
    }

    public TreeApiClient CreateTreeApiClient()
    {
        return new TreeApiClient(this.CreateApiClient());
    }

    public UserApiClient CreateUserApiClient()
    {
        return new UserApiClient(this.CreateApiClient());
    }

    public UserOptionsApiClient CreateUserOptionsApiClient()
    {
        return new UserOptionsApiClient(this.CreateApiClient());
    }

    public ViewpointCatalogApiClient CreateViewpointCatalogApiClient()
    {
        return new ViewpointCatalogApiClient(this.CreateApiClient());
    }

    public ViewpointApiClient CreateViewpointApiClient()
    {
        return new ViewpointApiClient(this.CreateApiClient());
    }

    /// <summary>
    /// Like every other Create method, this one runs CreateApiClient on each call, so no two typed
    /// clients share an HttpClient instance.
    /// </summary>
    public ViewpointGroupApiClient CreateViewpointGroupApiClient()
    {
        return new ViewpointGroupApiClient(this.CreateApiClient());
    }

    /// <summary>
    /// Safe to call repeatedly; only the first call does any work.
    /// </summary>
    public void Dispose()
    {
        if (this._disposed)
        {
            return;
        }

        // The flag is set before teardown, so a repeated or re-entrant call returns early even if
        // disposal below throws.
        this._disposed = true;
        // Blocks the calling thread until the service's asynchronous disposal finishes, because
        // IDisposable.Dispose cannot await.
        this.Authorization.DisposeAsync().AsTask().GetAwaiter().GetResult();
        // Released after the service, so the handler that refers to the service as its refresher
        // outlives it until this last step.
        this._apiHandler.Dispose();
    }
}
