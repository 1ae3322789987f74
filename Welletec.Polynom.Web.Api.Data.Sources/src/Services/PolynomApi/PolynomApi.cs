/*
 * Holds one user's connection to a Polynom storage and hands out data services bound to it. Login
 * replaces any current session with a new one from SessionFactory, built either from a connection
 * string or from a session definition looked up by storage id, and subscribes to the new session's
 * Faulted and Closed events. Logout and those two event handlers detach the handlers, drop the
 * session and report to the events hub under HubConnectionId. All reads and writes of
 * PolynomSession take _locker, and the data members read it through GetSessionLocked and throw
 * UnauthorizedException when it is null. Each service getter builds its service once, caches it in
 * a field and returns that instance afterwards; several getters call others to get constructor
 * arguments.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Classification.AllPartSizes;
using Welletec.Polynom.Web.Api.Data.Sources.Data.DocumentOwners;
using Welletec.Polynom.Web.Api.Data.Sources.Data.EventLog;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Favorites;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Files;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Formulas;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Links;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Properties;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Recents;
using Welletec.Polynom.Web.Api.Data.Sources.Data.RestrictedLists;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Security;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Sso;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Tickets;
using Welletec.Polynom.Web.Api.Data.Sources.Search;
using Welletec.Polynom.Web.Api.Data.Sources.Services.BackgroundTask;
using Welletec.Polynom.Web.Api.Data.Sources.Views.Table;
using Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;
using Welletec.Polynom.Web.Api.Data.Sources.Views.Trees.Scope;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Env;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using PolynomSessionOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.SessionOptions;
using ClientType = Welletec.Polynom.Wrapper.FullMdm.Enums.ClientType;
using User = Welletec.Polynom.Tools.User.UserAccount;
using ISessionDefinition = Welletec.Polynom.Wrapper.FullMdm.Manual.SpecInterfaces.ISessionDefinition;
using EventLogTreeDataService = Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees.EventLogTreeRepository;
using IUser = Welletec.Polynom.Web.Api.Client.Interfaces.IUser;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;

/// <summary>
/// Define Polynom IPolynomApi implementation
/// </summary>
public class PolynomApi : IPolynomApi, IPolynomApiSessionProvider
{
    #region private field

    /// <summary>
    /// Resolved once in the constructor and used only for the messages written by Logout and the
    /// Closed and Faulted handlers.
    /// </summary>
    private readonly ILogger<PolynomApi> _logger;

    /// <summary>
    /// Created by the SearchService property on its first read while a session exists; later reads
    /// return this same instance.
    /// </summary>
    private SearchService? _searchService;
    /// <summary>
    /// Filled in by the TicketSearchService property the same way: built once with a live session,
    /// then reused.
    /// </summary>
    private TicketSearchService? _ticketSearchService;
    /// <summary>
    /// Assigned through ??= in the BackgroundTaskService property, so it is built once from the
    /// session that was current at that first read.
    /// </summary>
    private IBackgroundTaskService? _backgroundTaskService;

    #region Classification
    /// <summary>
    /// Classification services. Each field stays null until its Get method runs with a live
    /// session, then holds the instance that every later call returns.
    /// </summary>
    private ClassificationObjectDataService? _classifiableObjectRepository;
    private ReferenceDataService? _referenceRepository;
    private ElementCatalogDataService? _elementCatalogRepository;
    private ElementGroupDataService? _elementGroupRepository;
    private ElementDataService? _elementRepository;
    private MaterialDataService? _materialRepository;
    private AssortmentInstancesDataService? _assortmentInstancesRepository;
    private DocumentCatalogDataService? _documentCatalogRepository;
    private DocumentGroupDataService? _documentGroupRepository;
    private DocumentDataService? _documentRepository;
    private OwnedDocumentDataService? _ownedDocumentRepository;
    private DocumentOwnerDataService? _documentOwnerRepository;
    private ViewpointCatalogDataService? _viewpointCatalogRepository;
    private ViewpointGroupDataService? _viewpointGroupRepository;
    private ViewpointDataService? _viewpointRepository;
    private AssortmentDataService? _assortmentRepository;
    private AllPartSizesDataService? _allPartSizesRepository;
    private StandardSizesDataService? _standardSizesRepository;
    #endregion

    #region Files
    /// <summary>
    /// Returned by GetFileDataService, which builds it with the session and the file manager
    /// service from the container.
    /// </summary>
    private FileDataService? _fileRepository;
    #endregion

    #region Properties
    /// <summary>
    /// Built by GetPropertyOwnerDataService. GetMaterialDataService and GetAssortmentDataService
    /// reuse the instance.
    /// </summary>
    private PropertyOwnerDataService? _propertyOwnerRepository;
    #endregion

    #region Links
    private LinkDataService? _linkRepository;
    /// <summary>
    /// Shared: GetMaterialDataService, GetAssortmentDataService, GetAssortmentInstancesDataService
    /// and GetStandardSizesDataService all pass this one instance into their services.
    /// </summary>
    private LinkInstanceDataService? _linkInstanceRepository;
    private LinkDefinitionDataService? _linkDefinitionRepository;
    #endregion

    #region Favorites
    private FavoritesDataService? _favoritesRepository;
    private FavoritesGroupDataService? _favoritesGroupRepository;
    private FavoritesCatalogDataService? _favoritesCatalogRepository;
    #endregion

    #region Recents
    /// <summary>
    /// Also filled in indirectly: GetPropertyOwnerDataService calls GetRecentItemDataService for
    /// its constructor, so this field can be set before anyone asks for recents directly.
    /// </summary>
    private RecentItemDataService? _recentItemRepository;
    #endregion

    #region Views trees
    /// <summary>
    /// Tree view services, each built lazily by the matching Get method and cached here.
    /// </summary>
    private PropDefClassificationTreeDataService? _propDefClassificationTreeRepository;
    private MeasureTreeDataService? _measureTreeRepository;
    private ClassificationTreeDataService? _classificationTreeRepository;
    /// <summary>
    /// Its type comes from the alias at the top of the file and is a repository class under
    /// Repository.Model.Trees. GetEventTreeDataService builds it with a worker service.
    /// </summary>
    private EventLogTreeDataService? _eventLogTreeRepository;
    private ViewpointTreeDataService? _viewpointTreeRepository;
    private FormulaTreeDataService? _formulaTreeRepository;
    private ConceptTreeDataService? _conceptTreeRepository;
    private OwnConceptPropertySourceTreeDataService? _ownConceptPropertySourceTreeRepository;
    private FavoritesTreeDataService? _favoritesTreeRepository;
    private LinkScopesTreeDataService? _linkScopesTreeRepository;
    private ScopeClassificationTreeDataService? _scopeClassificationTreeRepository;
    private ElementLinksTreeDataService? _elementLinksTreeRepository;
    private SearchTreeDataService? _searchTreeRepository;
    private SecurityTreeDataService? _securityTreeRepository;
    #endregion

    #region Table
    private TableDataService? _tableRepository;
    #endregion

    #region Tickets
    private TicketDataService? _ticketRepository;
    #endregion

    #region Search
    private PropertySearchDataService? _propertySearchRepository;
    #endregion

    #region Common
    /// <summary>
    /// Returned by GetStorageDataService. The field name differs from the type name, but the getter
    /// ties them together.
    /// </summary>
    private StorageDataService? _commonRepository;
    #endregion

    #region security
    private RoleDataService? _roleRepository;
    private UserDataService? _userRepository;
    private SecurityDataService? _securityRepository;
    #endregion

    #region Properties
    /// <summary>
    /// Shared: GetElementDataService, GetPropertyOwnerDataService, GetTicketDataService and
    /// GetDuplicateDataService each pass this same PropertyDataService instance to their
    /// constructors.
    /// </summary>
    private PropertyDataService? _propertyRepository;
    private PropertyDefinitionCatalogDataService? _propertyDefinitionCatalogRepository;
    private PropertyDefinitionGroupDataService? _propertyDefinitionGroupRepository;
    private PropertyDefinitionDataService? _propertyDefinitionRepository;
    private PermissionDataService? _permissionRepository;
    #endregion

    #region Measure
    private MeasureEntityDataService? _measureEntityRepository;
    private MeasureUnitDataService? _measureUnitRepository;
    private MeasureDataService? _measureRepository;
    #endregion

    /// <summary>
    /// Built by GetDuplicateDataService together with the shared property service.
    /// </summary>
    private DuplicateDataService? _duplicateRepository;

    #region Concepts
    private ConceptDataService? _conceptRepository;
    #endregion

    #region Formula
    private FormulaDataService? _formulaRepository;
    #endregion

    #region Events log
    private EventLogDataService? _eventLogRepository;
    #endregion

    #region ConceptPropertySources
    private ConceptPropertySourceDataService? _conceptPropertySourceRepository;
    #endregion

    #region UserOptions
    private UserOptionsDataService? _userOptionsRepository;
    #endregion

    #region License
    private LicenseDataService? _licenseRepository;
    #endregion

    #region RestrictedList
    private RestrictedListDataService? _restrictedListRepository;
    #endregion

    #region External authorization
    private ExternalAuthorizationDataService? _externalAuthorizationRepository;
    #endregion

    #region Localization
    /// <summary>
    /// Shared by GetAssortmentInstancesDataService and GetStandardSizesDataService, which both hand
    /// this instance to their services.
    /// </summary>
    private MaterialsLocalizationDataService? _materialsLocalizationDataService;
    #endregion

    #endregion

    #region public properties
    /// <summary>
    /// Polynom session
    /// </summary>
    private ISession? PolynomSession { get; set; }
    #endregion

    #region Implement IPolynomApi

    /// <summary>
    /// Gives IPolynomApiSessionProvider callers the raw session without the unauthorized check. It
    /// is null before login, after Logout, and after the session closes or faults.
    /// </summary>
    ISession? IPolynomApiSessionProvider.Session => GetSessionLocked();

    /// <summary>
    /// Guards the PolynomSession property. Login, LoginWithAdminCheckAsync, Logout, both session
    /// event handlers and GetSessionLocked take this lock before they touch it.
    /// </summary>
    private readonly object _locker = new();
    /// <summary>
    /// Gets identifier web socket connection.
    /// </summary>
    /// <value>
    /// The id connection of hub
    /// </value>
    public string HubConnectionId { get; set; } = string.Empty;

    #region .ctor
    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="PolynomApi"/>.
    /// </summary>
    /// <param name="sessionId">Идеентификатор сессии</param>
    /// <param name="services">Поставщик сервисов</param>
    /// <param name="eventsHub">Хаб событий</param>
    public PolynomApi(Guid sessionId, IServiceProvider services, IPolynomApiEventsHub eventsHub)
    {
        // Format "N" gives 32 hex digits with no hyphens. For example,
        // 0f8fad5b-d9cb-469f-a165-70867728950e becomes 0f8fad5bd9cb469fa16570867728950e, and that
        // is the value SessionId exposes.
        SessionId = sessionId.ToString("N").ToLower();
        Services = services;
        EventsHub = eventsHub;
        // Configuration is read from the container once here to build the storage service. Login
        // later uses that service to turn a storage id into a session definition.
        var configuration = services.GetRequiredService<IConfiguration>();
        PolynomStorageService = new(configuration);
        // Resolved from the root provider passed in. A missing registration throws here, because
        // GetRequiredService is used.
        _logger = services.GetRequiredService<ILogger<PolynomApi>>();
    }
    #endregion
    #region helper property

    /// <summary>
    /// Поставщик сервисов
    /// </summary>
    private IServiceProvider Services { get; }
    /// <summary>
    /// Хаб событий
    /// </summary>
    private IPolynomApiEventsHub EventsHub { get; }

    /// <summary>
    /// Сервис хранилища Polynom
    /// </summary>
    private PolynomStorageService PolynomStorageService { get; }

    /// <summary>
    /// Возвращает признак что в сессии пользователь авторизован и работает.
    /// </summary>
    public bool HasSession
    {
        // Unlike the other members, this reads the session without throwing and returns false when
        // there is none.
        get
        {
            // A session that exists but reports IsActive false counts as no session here. The
            // other members only test for null, so they still hand out services for such a
            // session.
            var session = GetSessionLocked();
            return session is { IsActive: true };
        }
    }

    /// <summary>
    /// Every reader of the session goes through this lock, so it sees either the session Login
    /// stored or null, never a half-replaced value. Callers keep using the returned reference after
    /// the lock is released.
    /// </summary>
    private ISession? GetSessionLocked()
    {
        lock (_locker)
        {
            return PolynomSession;
        }
    }

    #endregion
    #region implementation

    /// <summary>
    /// Gets the user.
    /// </summary>
    public IUser CurrentUser
    {
        // Throws UnauthorizedException without a session. Otherwise it maps the library's current
        // user through UserMapper on every read.
        get
        {
            var session = GetSessionLocked();
            if (session is null)
            {
                throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
            }
            return UserMapper.ToUser(session.SecurityManager.CurrentUser);
        }
    }

    /// <summary>
    /// Gets the storage uid.
    /// </summary>
    public IStorageInfo StorageInfo
    {
        get
        {
            // Builds a new StorageInfo on each read. StorageId and Name come from the session
            // definition; DateOfCreation and Version come from the opened storage.
            var session = GetSessionLocked();
            if (session is null)
            {
                throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
            }
            var result = new Welletec.Polynom.Web.Api.Client.Models.StorageInfo
            {
                StorageId = session.SessionDefinition.StorageId,
                Name = session.SessionDefinition.DisplayName,
                DateOfCreation = session.Storage.DateOfCreation,
                Version = session.Storage.Version
            };
            return result;
        }
    }

    /// <summary>
    /// Гets the storage identifier.
    /// </summary>
    /// <value>
    /// The storage identifier.
    /// </value>
    /// <exception cref="UnauthorizedException"></exception>
    public Guid StorageId
    {
        get
        {
            // Same null check as the other members, so reading the storage id before login throws
            // instead of returning Guid.Empty.
            var session = GetSessionLocked();
            if (session is null)
            {
                throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
            }
            return session.SessionDefinition.StorageId;
        }
    }

    /// <summary>
    /// Gets the session uid.
    /// </summary>
    /// <value>
    /// The session uid.
    /// </value>
    public string SessionId { get; private set; }

    /// <summary>
    /// Resolves a logger typed to the service being built, from the root provider, each time a
    /// service is constructed.
    /// </summary>
    private ILogger<T> GetLogger<T>()
    {
        return Services.GetRequiredService<ILogger<T>>();
    }

    /// <summary>
    /// Only GetExternalAuthorizationDataService uses this. The constructor resolves configuration
    /// separately for the storage service.
    /// </summary>
    private IConfiguration GetConfiguration()
    {
        return Services.GetRequiredService<IConfiguration>();
    }

    /// <summary>
    /// Настроить http сессию с помощью данных удаленного рабочего стола Polynom для работы с Polynom API асинхронно.
    /// </summary>
    /// <param name="storageId">-Идентификатор БД</param>
    /// <param name="userName">- Имя пользователя</param>
    /// <param name="password">- Пароль пользователя</param>
    /// <param name="rememberMe">Запомнить пользователя</param>
    /// <param name="clientType">Тип клиента</param>
    /// <param name="moduleName">Имя модуля</param>
    /// <param name="isWindowsAuthorization">Признак авторизации Windows</param>
    /// <exception cref="UnauthorizedException"></exception>
    public async Task LoginAsync(
        Guid storageId, 
        string userName, 
        string password, 
        bool rememberMe = true, 
        ClientTypes? clientType = default,
        string? moduleName = default,
        bool isWindowsAuthorization = default,
        CancellationToken cancellationToken = default)
    {
        // Login itself is synchronous, so the work runs on the caller's thread. Because this is an
        // async method, any exception Login throws, including UnauthorizedException, is carried by
        // the returned task and not thrown at the call.
        await Task.CompletedTask;

        // Forwards every argument to the synchronous password overload, which replaces any
        // existing session.
        Login(storageId, userName, password, rememberMe, clientType, moduleName, isWindowsAuthorization);
    }
    /// <summary>
    /// Настроить http сессию с помощью данных удаленного рабочего стола Polynom для работы с Polynom API асинхронно.
    /// </summary>
    /// <param name="storageId">-Идентификатор БД</param>
    /// <param name="accessToken">Маркер доступа</param>
    /// <param name="clientType">Тип клиента</param>
    /// <param name="moduleName">Имя модуля</param>
    /// <exception cref="UnauthorizedException"></exception>
    public async Task LoginAsync(
        Guid storageId,
        string accessToken,
        ClientTypes? clientType = default,
        string? moduleName = default,
        CancellationToken cancellationToken = default)
    {
        // Wraps the token overload of Login the same way: it runs synchronously and its exceptions
        // come back through the task.
        await Task.CompletedTask;

        // Forwards to the token Login, which closes any current session before creating the new
        // one.
        Login(storageId, accessToken, clientType, moduleName);
    }

    /// <summary>
    /// Настроить http сессию с помощью данных удаленного рабочего стола Polynom для работы с Polynom API
    /// с проверкой прав администратора асинхронно.
    /// </summary>
    /// <param name="storageId">-Идентификатор БД</param>
    /// <param name="userName">- Имя пользователя</param>
    /// <param name="password">- Пароль пользователя</param>
    /// <param name="rememberMe">Запомнить пользователя</param>
    /// <param name="clientType">Тип клиента</param>
    /// <param name="moduleName">Имя модуля</param>
    /// <param name="isWindowsAuthorization">Признак авторизации Windows</param>
    /// <exception cref="UnauthorizedException"></exception>
    /// <exception cref="AccessDeniedException"></exception>
    public async Task LoginWithAdminCheckAsync(
        Guid storageId, 
        string userName, 
        string password, 
        bool rememberMe = true, 
        ClientTypes? clientType = default,
        string? moduleName = default,
        bool isWindowsAuthorization = default,
        CancellationToken cancellationToken = default)
    {
        // The normal login runs first, so an empty name or password or a failed connection
        // surfaces before any administrator check.
        await LoginAsync(storageId, userName, password, rememberMe, clientType, moduleName, isWindowsAuthorization, cancellationToken);
        // The lock is taken again because a Closed or Faulted handler can clear the session
        // between the login and this point. If that happens, the caller gets UnauthorizedException
        // instead of a null dereference.
        lock (_locker)
        {
            var session = PolynomSession;
            if (session is null)
            {
                throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
            }
            // The check uses the library's IsAdministrator flag on the user who just logged in.
            if (!session.SecurityManager.CurrentUser.IsAdministrator)
            {
                // Handlers are detached before Close so the Closed handler does not also clear the
                // field and send SessionClosed. Clearing the field here leaves the instance logged
                // out. The exception text is formatted with the user name as given.
                FreePolynomSession(session);
                session.Close();
                PolynomSession = null;
                throw new AccessDeniedException(string.Format(ErrorStrings.UserIsNotAdministrator, userName));
            }
        }
    }

    /// <summary>
    /// Строка подключения к библиотеке Polynom.
    /// </summary>
    /// <param name="apiSessionDefinition">Определение сессии</param>
    private static string GetConnectionStringToLibrary(ISessionDefinition apiSessionDefinition)
    {
        // The storage's display name goes into a fixed connection string. For a definition named
        // Main, the result begins with Storage=Main; and ends with SplitLicenses=true.
        return $"Storage={apiSessionDefinition.DisplayName};License=<LICENSE_KEY>;SplitLicenses=true";
    }

    /// <summary>
    /// Настроить http сессию с помощью данных удаленного рабочего стола Polynom для работы с Polynom API.
    /// </summary>
    /// <param name="storageId">-Идентификатор БД</param>
    /// <param name="userName">- Имя пользователя</param>
    /// <param name="password">- Пароль пользователя</param>
    /// <param name="rememberMe">Запомнить пользователя</param>
    /// <param name="clientType">Тип клиента</param>
    /// <param name="moduleName">Имя модуля</param>
    /// <param name="isWindowsAuthorization">Признак авторизации Windows</param>
    /// <exception cref="UnauthorizedException"></exception>
    public void Login(
        Guid storageId, 
        string userName, 
        string password, 
        bool rememberMe = true, 
        ClientTypes? clientType = default,
        string? moduleName = default,
        bool isWindowsAuthorization = default)
    {
        // These checks run outside the try block, so an empty user name or password raises
        // ArgumentNullException, not UnauthorizedException, and any existing session is left
        // untouched.
        if (string.IsNullOrEmpty(userName))
        {
            throw new ArgumentNullException(ErrorStrings.UserNameIsEmpty);
        }
        if (string.IsNullOrEmpty(password))
        {
            throw new ArgumentNullException(ErrorStrings.PasswordIsEmpty);
        }
        try
        {
            // The whole replacement happens under the lock, so no reader can see the old session
            // after it is closed or a new one before its handlers are attached.
            lock (_locker)
            {
                // Any earlier session is closed first, without detaching its handlers here, and
                // the field is cleared before the new session is made.
                if (PolynomSession is not null)
                {
                    PolynomSession.Close();
                    PolynomSession = null;
                }
                // This lookup runs after the old session is closed. If it throws for an unknown
                // storage id, the catch wraps the error and the instance is left with no session
                // at all.
                var databaseDefinition = PolynomStorageService.GetSessionDefinitionById(storageId);
                // In library mode only the user name, password and the Windows flag reach
                // SessionFactory. rememberMe, clientType and moduleName are used only in the other
                // branch.
                if (WebServerEnvironment.IsPolynomLibrary)
                {
                    var connectionToLibrary = GetConnectionStringToLibrary(databaseDefinition);
                    PolynomSession = SessionFactory.Create(
                        connectionToLibrary,
                        isWindowsAuthorization, userName, password, true);
                }
                else
                {
                    // Builds the account passed to the factory. IntegratedSecurity takes the
                    // isWindowsAuthorization flag as given.
                    var user = new User
                    {
                        UserName = userName, 
                        Password = password,
                        IntegratedSecurity = isWindowsAuthorization
                    };
                    // ArmClient and null both map to ClientType.Wms. Any other value is cast by
                    // its underlying number, so a ClientTypes member becomes the ClientType member
                    // with the same numeric value.
                    var peerType = clientType switch
                    {
                        ClientTypes.ArmClient or null => ClientType.Wms,
                        _ => (ClientType)clientType.Value
                    };
                    // A null or empty module name is replaced by the localized default before it
                    // is recorded as the connection's process name.
                    moduleName = string.IsNullOrEmpty(moduleName) ? UiStrings.DefaultModuleName : moduleName;
                    // Connection info comes from the factory, and ProcessName is overwritten so
                    // the server sees the module name chosen above.
                    var ccInfo = SessionFactory.GetClientConnectionInfo();
                    ccInfo.ProcessName = moduleName;

                    // Opens a user session on the resolved definition, with the peer type, the
                    // rememberMe flag and the connection info.
                    PolynomSession = SessionFactory.Create(user, databaseDefinition,
                        PolynomSessionOptions.User, peerType,
                        rememberMe, ccInfo);
                }
                // Handlers are attached only after Create returns. If Create throws, the field is
                // never assigned and stays null from the step above.
                PolynomSession.Faulted += PolynomSessionFaultedHandler;
                PolynomSession.Closed += PolynomSessionClosedHandler;
            }
        }
        catch (Exception ex)
        {
            // Every failure inside the try block, including a failed lookup or create, becomes
            // UnauthorizedException. Only the original message is carried into it.
            throw new UnauthorizedException(ex.Message);
        }
    }
    /// <summary>
    /// Настроить http сессию с помощью данных удаленного рабочего стола Polynom для работы с Polynom API.
    /// </summary>
    /// <param name="storageId">-Идентификатор БД</param>
    /// <param name="accessToken">Маркер доступа</param>
    /// <param name="clientType">Тип клиента</param>
    /// <param name="moduleName">Имя модуля</param>
    /// <exception cref="UnauthorizedException"></exception>
    public void Login(
        Guid storageId,
        string accessToken,
        ClientTypes? clientType = default,
        string? moduleName = default)
    {
        // Follows the password overload: close any old session, resolve the definition, create the
        // session, attach the handlers and wrap any failure. The access token is passed to the
        // factory as given.
        try
        {
            lock (_locker)
            {
                if (PolynomSession != null)
                {
                    PolynomSession.Close();
                    PolynomSession = null;
                }
                var databaseDefinition = PolynomStorageService.GetSessionDefinitionById(storageId);
                // Here the peer type and connection info are computed before the branch, so the
                // library path also receives them. The same mapping applies: ArmClient or null
                // becomes Wms, and anything else is cast by number.
                var peerType = clientType switch
                {
                    ClientTypes.ArmClient or null => ClientType.Wms,
                    _ => (ClientType)clientType.Value
                };
                moduleName = string.IsNullOrEmpty(moduleName) ? UiStrings.DefaultModuleName : moduleName;
                // The same connection info object, with its process name set, is used by both
                // creation paths below.
                var ccInfo = SessionFactory.GetClientConnectionInfo();
                ccInfo.ProcessName = moduleName;
                if (WebServerEnvironment.IsPolynomLibrary)
                {
                    var connectionToLibrary = GetConnectionStringToLibrary(databaseDefinition);
                    // The library path builds the connection string from the definition's display
                    // name and passes default for the third argument.
                    PolynomSession = SessionFactory.Create(accessToken, connectionToLibrary, default, peerType, ccInfo);
                }
                else
                {
                    PolynomSession = SessionFactory.Create(accessToken, databaseDefinition,
                        PolynomSessionOptions.User, peerType,
                        ccInfo);
                }
                // As in the password overload, the handlers are attached only after a session was
                // actually created.
                PolynomSession.Faulted += PolynomSessionFaultedHandler;
                PolynomSession.Closed += PolynomSessionClosedHandler;
            }
        }
        catch (Exception ex)
        {
            throw new UnauthorizedException(ex.Message);
        }
    }
    /// <summary>
    /// Detaches both handlers from a session before it is closed on purpose, so the close does not
    /// also run the Closed handler. Passing null does nothing.
    /// </summary>
    private void FreePolynomSession(ISession? session)
    {
        if (session == null)
        {
            return;
        }
        session.Faulted -= PolynomSessionFaultedHandler;
        session.Closed -= PolynomSessionClosedHandler;
    }
    /// <summary>
    /// Выйти с sql - сервера.
    /// </summary>
    public void Logout()
    {
        // The session is detached, closed and cleared under the lock. The hub call comes after the
        // lock is released.
        lock (_locker)
        {
            if (PolynomSession != null)
            {
                try
                {
                    // Detaching first keeps PolynomSessionClosedHandler from running for this
                    // deliberate close, so the hub is told only once, by the call below.
                    FreePolynomSession(PolynomSession);
                    PolynomSession.Close();
                }
                catch (Exception ex)
                {
                    // A failure while closing is logged and swallowed, so Logout does not throw
                    // for a session that is already broken.
                    _logger.LogError(ex, ErrorStrings.SessionTerminatedError);
                }
                finally
                {
                    // Runs whether Close succeeded or not, so the instance always ends up logged
                    // out.
                    PolynomSession = null;
                }
            }
        }
        // The hub is told that the session closed even when there was no session to close.
        // HubConnectionId is an empty string if it was never set.
        EventsHub.SessionClosed(HubConnectionId);
    }

    /// <summary>
    /// Runs when the library closes a session this class subscribed to. It detaches from and clears
    /// whatever session is current under the lock, not the sender.
    /// </summary>
    private void PolynomSessionClosedHandler(object sender, EventArgs eventArgs)
    {
        lock (_locker)
        {
            try
            {
                // The finally block clears the field even if detaching throws, so later calls see
                // no session.
                FreePolynomSession(PolynomSession);
            }
            finally
            {
                PolynomSession = null;
            }
        }
        // Notified after the lock is released. A warning is then logged with the localized
        // termination text.
        EventsHub.SessionClosed(HubConnectionId);
        _logger.LogWarning(ErrorStrings.SessionTerminated);
    }

    /// <summary>
    /// Handles a faulted session the same way as a closed one: detach, clear and notify the hub. It
    /// also logs the fault.
    /// </summary>
    private void PolynomSessionFaultedHandler(object sender, EventArgs eventArgs)
    {
        // The localized generic error is the default text, used when the event arguments carry no
        // exception.
        var message = ErrorStrings.SessionTerminatedError;
        lock (_locker)
        {
            try
            {
                FreePolynomSession(PolynomSession);
            }
            finally
            {
                PolynomSession = null;
            }
        }
        // The hub receives the generic message because this call comes before the message is
        // replaced. Only the log gets the exception's own text.
        EventsHub.SessionFaulted(HubConnectionId, message);
        // For FaultedEventArgs, the warning logs the exception's message. For any other arguments,
        // it logs the generic text.
        if (eventArgs is FaultedEventArgs faultedEventArgs)
        {
            message = faultedEventArgs.Exception.Message;
            _logger.LogWarning(message);
        }
        else
        {
            _logger.LogWarning(message);
        }
    }

    #region search

    /// <summary>
    /// Глобальный поиск
    /// </summary>
    public ISearchService SearchService
    {
        // The session is checked before the cache, so after logout even an existing cached search
        // service is not returned; the caller gets UnauthorizedException.
        get
        {
            var session = GetSessionLocked();
            if (session is null)
            {
                throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
            }
            if (_searchService is null)
            {
                // Built once from the current session plus a FullTextSearchPrepareService resolved
                // from the container.
                _searchService = new SearchService(
                    GetLogger<SearchService>(),
                    session,
                    Services.GetRequiredService<FullTextSearchPrepareService>());
            }
            return _searchService;
        }
    }

    #endregion

    #region Ticket search

    /// <summary>
    /// Поиск по штрихкоду
    /// </summary>
    public ITicketSearchService TicketSearchService
    {
        // Same pattern as SearchService: check for a session, build the service on first use,
        // return the cached one afterwards.
        get
        {
            var session = GetSessionLocked();
            if (session is null)
            {
                throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
            }
            if (_ticketSearchService is null)
            {
                // Uses the same FullTextSearchPrepareService registration as global search, with
                // its own typed logger.
                _ticketSearchService = new TicketSearchService(
                    GetLogger<TicketSearchService>(),
                    session,
                    Services.GetRequiredService<FullTextSearchPrepareService>());
            }
            return _ticketSearchService;
        }
    }

    #endregion

    /// <summary>
    /// Контроллер задач, запускаемых в фоновом режиме
    /// </summary>
    public IBackgroundTaskService BackgroundTaskService
    {
        get
        {
            var session = GetSessionLocked();
            if (session is null)
            {
                throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
            }
            // This service gets only the session, with no logger or other dependency.
            return _backgroundTaskService ??= new BackgroundTaskService(session);
        }
    }
    #region Table source

    /// <summary>
    /// Сервис работы с классификаторами.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IClassificationObjectDataService GetClassificationObjectDataService()
    {
        // As in every getter here, the session check comes before the ??= cache, so a cached
        // service is only returned while a session exists.
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The classification tree service is fetched first, and cached if new, then passed in. The
        // first call here also builds the tree service with the events hub.
        return _classifiableObjectRepository ??= new ClassificationObjectDataService(
            GetLogger<ClassificationObjectDataService>(),
            GetClassificationTreeDataService(),
            session);
    }

    /// <summary>
    /// Сервис получения узла с классификаторами по идентификатору
    /// </summary>
    public IReferenceDataService GetReferenceDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session. Later calls return the cached instance.
        return _referenceRepository ??= new ReferenceDataService(GetLogger<ReferenceDataService>(), session);
    }

    /// <summary>
    /// Сервис работы с каталогами тиражей
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IElementCatalogDataService GetElementCatalogDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Catalog, group and element services each get only a logger and the session, apart from
        // the element service below.
        return _elementCatalogRepository ??= new ElementCatalogDataService(GetLogger<ElementCatalogDataService>(), session);
    }
    /// <summary>
    /// Возвращает сервис работы с группами тиражей.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IElementGroupDataService GetElementGroupDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _elementGroupRepository ??= new ElementGroupDataService(GetLogger<ElementGroupDataService>(), session);
    }
    /// <summary>
    /// Возвращает сервис работы с тиражами.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IElementDataService GetElementDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // First use also builds the shared PropertyDataService through GetPropertyDataService. The
        // file manager comes from the container on each construction.
        return _elementRepository ??= new ElementDataService(
            GetLogger<ElementDataService>(),
            session,
            GetPropertyDataService(),
            Services.GetRequiredService<IFileManagerService>());
    }

    /// <summary>
    /// Gets the material data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IMaterialDataService GetMaterialDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Trace of a first call: GetElementDataService builds the element service, and through it
        // the property service; GetLinkInstanceDataService builds the link instance service;
        // GetPropertyOwnerDataService builds the property owner service, which reuses the property
        // service and builds the recent item service. All of these stay cached.
        return _materialRepository ??= new MaterialDataService(
            GetLogger<MaterialDataService>(),
            session,
            Services.GetRequiredService<IFileManagerService>(),
            GetElementDataService(),
            GetLinkInstanceDataService(),
            GetPropertyOwnerDataService());
    }

    /// <summary>
    /// Gets the assortment instances data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IAssortmentInstancesDataService GetAssortmentInstancesDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The argument order differs from most getters: the logger first and the session last. On
        // a fresh instance, building the standard sizes service creates the element, link instance
        // and localization services, so the following GetMaterialsLocalizationDataService call
        // returns the cached localization service.
        return _assortmentInstancesRepository ??= new AssortmentInstancesDataService(
            GetLogger<AssortmentInstancesDataService>(),
            GetElementDataService(), 
            GetLinkInstanceDataService(), 
            GetStandardSizesDataService(), 
            GetMaterialsLocalizationDataService(),
            GetPropertySearchDataService(),
            session);
    }

    /// <summary>
    /// Сервис работы с каталогами документов
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IDocumentCatalogDataService GetDocumentCatalogDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _documentCatalogRepository ??= new DocumentCatalogDataService(GetLogger<DocumentCatalogDataService>(), session);
    }
    /// <summary>
    /// Возвращает сервис работы с группами документов.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IDocumentGroupDataService GetDocumentGroupDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _documentGroupRepository ??= new DocumentGroupDataService(GetLogger<DocumentGroupDataService>(), session);
    }
    /// <summary>
    /// Возвращает сервис работы с документами.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IDocumentDataService GetDocumentDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The document service also receives the file manager service from the container.
        return _documentRepository ??= new DocumentDataService(GetLogger<DocumentDataService>(), session,
            Services.GetRequiredService<IFileManagerService>());
    }

    /// <summary>
    /// Возвращает сервис работы с информацией о владельцах документов.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IOwnedDocumentDataService GetOwnedDocumentDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _ownedDocumentRepository ??= new OwnedDocumentDataService(
            GetLogger<OwnedDocumentDataService>(),
            session);
    }
    /// <summary>
    /// Gets the interface for working with document owners.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IDocumentOwnerDataService GetDocumentOwnerDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _documentOwnerRepository ??= new DocumentOwnerDataService(GetLogger<DocumentOwnerDataService>(), session);
    }

    /// <summary>
    /// Сервис работы с каталогами точек зрения
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IViewpointCatalogDataService GetViewpointCatalogDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Viewpoint catalog and group services take a logger and the session; the viewpoint
        // service also takes the file manager.
        return _viewpointCatalogRepository ??= new ViewpointCatalogDataService(GetLogger<ViewpointCatalogDataService>(), session);
    }
    /// <summary>
    /// Возвращает сервис работы с группами точек зрения.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IViewpointGroupDataService GetViewpointGroupDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _viewpointGroupRepository ??= new ViewpointGroupDataService(GetLogger<ViewpointGroupDataService>(), session);
    }
    /// <summary>
    /// Возвращает сервис работы с точками зрения.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IViewpointDataService GetViewpointDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Like documents, viewpoints receive the file manager service in addition to the session.
        return _viewpointRepository ??= new ViewpointDataService(GetLogger<ViewpointDataService>(), session,
            Services.GetRequiredService<IFileManagerService>());
    }

    /// <summary>
    /// Gets the assortment data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IAssortmentDataService GetAssortmentDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Same dependencies and order as GetMaterialDataService. If materials were already
        // requested, the element, link instance and property owner services passed here are those
        // same cached instances.
        return _assortmentRepository ??= new AssortmentDataService(
            GetLogger<AssortmentDataService>(),
            session,
             Services.GetRequiredService<IFileManagerService>(),
            GetElementDataService(),
            GetLinkInstanceDataService(),
            GetPropertyOwnerDataService());
    }

    /// <summary>
    /// Сервис работы с размерами изделий
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IAllPartSizesDataService GetAllPartSizesDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Parameter order is the logger, then the file manager, then the session, unlike most
        // services here, where the session comes second.
        return _allPartSizesRepository ??= new AllPartSizesDataService(
            GetLogger<AllPartSizesDataService>(),
            Services.GetRequiredService<IFileManagerService>(),
            session);
    }
    /// <summary>
    /// Gets the standard sizes data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IStandardSizesDataService GetStandardSizesDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Pulls in the element, link instance and localization services, creating and caching any
        // that do not exist yet.
        return _standardSizesRepository ??= new StandardSizesDataService(
            GetLogger<StandardSizesDataService>(),
            session,
            GetElementDataService(),
            GetLinkInstanceDataService(), 
            GetMaterialsLocalizationDataService());
    }

    #endregion

    #region files source

    /// <summary>
    /// Сервис работы с файлами
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IFileDataService GetFileDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Gets the session and the file manager service resolved from the container.
        return _fileRepository ??= new FileDataService(
            GetLogger<FileDataService>(),
            session,
            Services.GetRequiredService<IFileManagerService>());
    }

    #endregion

    #region Properties source
    /// <summary>
    /// Gets the property owner data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IPropertyOwnerDataService GetPropertyOwnerDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // First use builds the property service and the recent item service through their getters,
        // if they are not cached yet.
        return _propertyOwnerRepository ??= new PropertyOwnerDataService(
            GetLogger<PropertyOwnerDataService>(),
            session,
            GetPropertyDataService(),
            GetRecentItemDataService(),
            Services.GetRequiredService<IFileManagerService>());
    }

    #endregion

    #region Links source

    /// <summary>
    /// Сервис работы с отношениями
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ILinkDataService GetLinkDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _linkRepository ??= new LinkDataService(GetLogger<LinkDataService>(), session);
    }

    /// <summary>
    /// Сервис работы с экземпляром отношения.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ILinkInstanceDataService GetLinkInstanceDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The one instance cached here is shared by the material, assortment, assortment instance
        // and standard size services.
        return _linkInstanceRepository ??= new LinkInstanceDataService(
            GetLogger<LinkInstanceDataService>(),
            session);
    }

    /// <summary>
    /// Возвращает сервис работы с определенем отношения.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ILinkDefinitionDataService GetLinkDefinitionDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _linkDefinitionRepository ??= new LinkDefinitionDataService(GetLogger<LinkDefinitionDataService>(), session);
    }

    #endregion
    #region Favorites source

    /// <summary>
    /// Gets the favorites data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IFavoritesDataService GetFavoritesDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The three favorites services each get only a logger and the session.
        return _favoritesRepository ??= new FavoritesDataService(GetLogger<FavoritesDataService>(), session);
    }
    /// <summary>
    /// Gets the favorites group data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IFavoritesGroupDataService GetFavoritesGroupDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _favoritesGroupRepository ??= new FavoritesGroupDataService(GetLogger<FavoritesGroupDataService>(), session);
    }
    /// <summary>
    /// Gets the favorites catalog data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IFavoritesCatalogDataService GetFavoritesCatalogDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Cached in its own field, separate from the favorites and favorites group services.
        return _favoritesCatalogRepository ??=
            new FavoritesCatalogDataService(GetLogger<FavoritesCatalogDataService>(), session);
    }

    #endregion

    #region Recents

    /// <summary>
    /// Сервис работы с недавно открытыми экземплярами объектов
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IRecentItemDataService GetRecentItemDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // May already exist when first called directly, because GetPropertyOwnerDataService
        // requests it for its constructor.
        return _recentItemRepository ??= new RecentItemDataService(GetLogger<RecentItemDataService>(), session);
    }

    #endregion
    #region TreeView

    /// <summary>
    /// Сервис получения узла с классификаторами по идентификатору.
    /// </summary>
    public IPropDefClassificationTreeDataService GetPropDefClassificationTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _propDefClassificationTreeRepository ??= new PropDefClassificationTreeDataService(
            GetLogger<PropDefClassificationTreeDataService>(), session);
    }

    /// <summary>
    /// Сервис получения узла с елиницами измерения по идентификатору.
    /// </summary>
    public IMeasureTreeDataService GetMeasureTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _measureTreeRepository ??= new MeasureTreeDataService(GetLogger<MeasureTreeDataService>(), session);
    }
    /// <summary>
    /// Gets the classification tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IClassificationTreeDataService GetClassificationTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // This is the only tree service given the events hub. GetClassificationObjectDataService
        // also requests it, so both share one instance.
        return _classificationTreeRepository ??= new ClassificationTreeDataService(
            GetLogger<ClassificationTreeDataService>(), session, EventsHub);
    }
    /// <summary>
    /// Gets the event tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IEventLogTreeDataService GetEventTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Built from the aliased repository type, with an IWorkerService from the container placed
        // between the logger and the session.
        return _eventLogTreeRepository ??= new EventLogTreeDataService(
            GetLogger<EventLogTreeDataService>(), Services.GetRequiredService<IWorkerService>(), session);
    }
    /// <summary>
    /// Gets the viewpoint tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IViewpointTreeDataService GetViewpointTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The viewpoint, formula and concept tree services each take a logger and the session.
        return _viewpointTreeRepository ??= new ViewpointTreeDataService(GetLogger<ViewpointTreeDataService>(), session);
    }
    /// <summary>
    /// Gets the formula tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IFormulaTreeDataService GetFormulaTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _formulaTreeRepository ??= new FormulaTreeDataService(GetLogger<FormulaTreeDataService>(), session);
    }
    /// <summary>
    /// Gets the concept tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IConceptTreeDataService GetConceptTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _conceptTreeRepository ??= new ConceptTreeDataService(GetLogger<ConceptTreeDataService>(), session);
    }

    /// <summary>
    /// Same pattern as the other tree getters: session check, then a cached instance built with a
    /// logger and the session.
    /// </summary>
    public IOwnConceptPropertySourceTreeDataService GetOwnConceptPropertySourceTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _ownConceptPropertySourceTreeRepository ??= new OwnConceptPropertySourceTreeDataService(
            GetLogger<OwnConceptPropertySourceTreeDataService>(), session);
    }

    /// <summary>
    /// Gets the favorites tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IFavoritesTreeDataService GetFavoritesTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _favoritesTreeRepository ??= new FavoritesTreeDataService(GetLogger<FavoritesTreeDataService>(), session);
    }
    /// <summary>
    /// Gets the link scopes tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ILinkScopesTreeDataService GetLinkScopesTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _linkScopesTreeRepository ??= new LinkScopesTreeDataService(GetLogger<LinkScopesTreeDataService>(), session);
    }
    /// <summary>
    /// Gets the scope classification tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IScopeClassificationTreeDataService GetScopeClassificationTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _scopeClassificationTreeRepository ??= new ScopeClassificationTreeDataService(
            GetLogger<ScopeClassificationTreeDataService>(), session);
    }
    /// <summary>
    /// Gets the element links tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IElementLinksTreeDataService GetElementLinksTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _elementLinksTreeRepository ??= new ElementLinksTreeDataService(
            GetLogger<ElementLinksTreeDataService>(), session);
    }
    /// <summary>
    /// Gets the search tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ISearchTreeDataService GetSearchTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _searchTreeRepository ??= new SearchTreeDataService(GetLogger<SearchTreeDataService>(), session);
    }

    /// <summary>
    /// Gets the security tree data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ISecurityTreeDataService GetSecurityTreeDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _securityTreeRepository ??= new SecurityTreeDataService(GetLogger<SecurityTreeDataService>(), session);
    }

    #endregion

    #region Table source

    /// <summary>
    /// Gets the table source.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ITableDataService GetTableSource()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The table service receives the session and the file manager service.
        return _tableRepository ??= new TableDataService(
            GetLogger<TableDataService>(),
            session,
            Services.GetRequiredService<IFileManagerService>());
    }
    #endregion

    #region Tickets

    /// <summary>
    /// Gets the ticket data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public ITicketDataService GetTicketDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Reuses the shared property service, building it if needed, and gets the file manager
        // from the container.
        return _ticketRepository ??= new TicketDataService(GetLogger<TicketDataService>(), session,
            GetPropertyDataService(), Services.GetRequiredService<IFileManagerService>());
    }
    #endregion

    #region search
    
    /// <summary>
    /// Gets the property search acquire service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IPropertySearchDataService GetPropertySearchDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // GetAssortmentInstancesDataService also requests this, so both use the instance cached
        // here.
        return _propertySearchRepository ??= new PropertySearchDataService(
            GetLogger<PropertySearchDataService>(),
            session,
            Services.GetRequiredService<IFileManagerService>());
    }

    #endregion

    #region Common

    /// <summary>
    /// Gets the common data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IStorageDataService GetStorageDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Stored in _commonRepository. Later calls return it while a session exists.
        return _commonRepository ??= new StorageDataService(GetLogger<StorageDataService>(), session);
    }

    #endregion

    #region Security

    /// <summary>
    /// Gets the role data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IRoleDataService GetRoleDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The role, user and security services each receive only a logger and the session.
        return _roleRepository ??= new RoleDataService(GetLogger<RoleDataService>(), session);
    }
    /// <summary>
    /// Gets the user data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IUserDataService GetUserDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _userRepository ??= new UserDataService(GetLogger<UserDataService>(), session);
    }
    /// <summary>
    /// Same session check and caching as the role and user getters above.
    /// </summary>
    public ISecurityDataService GetSecurityDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        return _securityRepository ??= new SecurityDataService(GetLogger<SecurityDataService>(), session);
    }

    #endregion

    #region Properties
    /// <summary>
    /// Возвращает сервис работы со свойствами
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IPropertyDataService GetPropertyDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // This instance is passed to the element, property owner, ticket and duplicate services,
        // so it is built on the first call to any of them.
        return _propertyRepository ??= new PropertyDataService(
            GetLogger<PropertyDataService>(),
            session, 
            Services.GetRequiredService<IFileManagerService>());
    }

    /// <summary>
    /// Gets the property definition catalog data server.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IPropertyDefinitionCatalogDataService GetPropertyDefinitionCatalogDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _propertyDefinitionCatalogRepository ??= new PropertyDefinitionCatalogDataService(
            GetLogger<PropertyDefinitionCatalogDataService>(),
            session);
    }

    /// <summary>
    /// Возвращает сервис работы с группами карточек свойств.
    /// </summary>
    public IPropertyDefinitionGroupDataService GetPropertyDefinitionGroupDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _propertyDefinitionGroupRepository ??= new PropertyDefinitionGroupDataService(
            GetLogger<PropertyDefinitionGroupDataService>(), session);
    }
    /// <summary>
    /// Возвращает сервис работы с карточками свойств.
    /// </summary>
    public IPropertyDefinitionDataService GetPropertyDefinitionDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Property definitions also receive the file manager service.
        return _propertyDefinitionRepository ??= new PropertyDefinitionDataService(
            GetLogger<PropertyDefinitionDataService>(), 
            session,
            Services.GetRequiredService<IFileManagerService>());
    }

    /// <summary>
    /// Возвращает сервис работы с определениями разрешений.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IPermissionDataService GetPermissionDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _permissionRepository ??=
            new PermissionDataService(GetLogger<PermissionDataService>(), session);
    }

    #endregion

    #region Measure
    
    /// <summary> 
    /// Получить сервис сущностей
    /// </summary>
    public IMeasureEntityDataService GetMeasureEntityDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // The three measure services each take only a logger and the session and are cached
        // separately.
        return _measureEntityRepository ??= new MeasureEntityDataService(
            GetLogger<MeasureEntityDataService>(), session);
    }

    /// <summary> 
    /// Получить сервис единиц измерений
    /// </summary>
    public IMeasureUnitDataService GetMeasureUnitDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _measureUnitRepository ??= new MeasureUnitDataService(
            GetLogger<MeasureUnitDataService>(), session);
    }

    /// <summary> 
    /// Получить сервис спаривания единиц измерения для определенной сущности
    /// </summary>
    public IMeasureDataService GetMeasureDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _measureRepository ??= new MeasureDataService(
            GetLogger<MeasureDataService>(), session);
    }

    #endregion

    /// <summary>
    /// Same session check and caching as the documented getters.
    /// </summary>
    public IDuplicateDataService GetDuplicateDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Built with the shared property service, which this call creates if no earlier getter
        // has.
        return _duplicateRepository ??= new DuplicateDataService(GetLogger<DuplicateDataService>(), session,
            GetPropertyDataService());
    }

    /// <summary>
    /// Возвращает сервис работы с определенностями.
    /// </summary>
    public IConceptDataService GetConceptDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _conceptRepository ??= new ConceptDataService(GetLogger<ConceptDataService>(), session);
    }

    #region Formula
    /// <summary>
    /// Возвращает сервис работы с формулами.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IFormulaDataService GetFormulaDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _formulaRepository ??= new FormulaDataService(GetLogger<FormulaDataService>(), session);
    }

    #endregion
    #region Events log

    /// <summary>
    /// Gets the event log data service.
    /// </summary>
    /// <exception cref="UnauthorizedException"></exception>
    public IEventLogDataService GetEventLogDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // This is separate from the event log tree service and does not use the worker service.
        return _eventLogRepository ??= new EventLogDataService(GetLogger<EventLogDataService>(), session);
    }
    #endregion
    #region ConceptPropertySource

    /// <summary>
    /// Сервис работы с сопоставлениями определенностям 
    /// </summary>
    public IConceptPropertySourceDataService GetConceptPropertySourceDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }
        // Takes only a logger and the session.
        return _conceptPropertySourceRepository ??= new ConceptPropertySourceDataService(
            GetLogger<ConceptPropertySourceDataService>(),
            session);
    }

    #endregion

    #region UserOptions

    /// <summary>
    /// Сервис настроек пользователя
    /// </summary>
    public IUserOptionsDataService GetUserOptionsDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }

        // Built from the session alone, with no logger.
        return _userOptionsRepository ??= new UserOptionsDataService(session);
    }

    #endregion

    #region License

    /// <summary>
    /// Сервис работы с лицензиями
    /// </summary>
    public ILicenseDataService GetLicenseDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }

        // Takes only a logger and the session.
        return _licenseRepository ??= new LicenseDataService(GetLogger<LicenseDataService>(), session);
    }
    #endregion

    #region RestrictedList

    /// <summary>
    /// Сервис ограничителей
    /// </summary>
    public IRestrictedListDataService GetRestrictedListDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }

        // Built from the session alone, with no logger.
        return _restrictedListRepository ??= new RestrictedListDataService(session);
    }

    #endregion

    #region External authorization

    /// <summary>
    /// Сервис работы с внешней авторизацией
    /// </summary>
    public IExternalAuthorizationDataService GetExternalAuthorizationDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }

        // Configuration is resolved from the container when the service is first built. The
        // argument order is configuration, then the session, then the logger.
        return _externalAuthorizationRepository ??= new ExternalAuthorizationDataService(
            GetConfiguration(), session, GetLogger<ExternalAuthorizationDataService>());
    }

    #endregion

    #region Localization

    /// <summary>
    /// Сервис локализации
    /// </summary>
    public IMaterialsLocalizationDataService GetMaterialsLocalizationDataService()
    {
        var session = GetSessionLocked();
        if (session is null)
        {
            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);
        }

        // Built from the session alone. The one instance is also handed to the standard sizes and
        // assortment instance services.
        return _materialsLocalizationDataService ??= new MaterialsLocalizationDataService(session);
    }
    #endregion

    #endregion

    #endregion
}
