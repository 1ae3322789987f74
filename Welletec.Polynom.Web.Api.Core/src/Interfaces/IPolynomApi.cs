/*
 * Contract for one user's API context: session state, sign-in and sign-out, three service
 * properties and one factory method per data service. The HasSession, SessionId and CurrentUser
 * members describe the session that LoginAsync opens and Logout ends. The Get methods hand out
 * repositories that work within that session. The interface does not say whether repeated calls
 * return the same instance.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// One user's context of the API: the catalogue session of one sign-in and the services that work
/// in it.
/// </summary>
public interface IPolynomApi
{
    /// <summary>
    /// The id of the user's events hub connection; empty while none is open.
    /// </summary>
    string HubConnectionId { get; set; }

    /// <summary>
    /// True while the user is signed in and the session is active.
    /// </summary>
    bool HasSession { get; }

    IStorageInfo StorageInfo { get; }

    /// <summary>
    /// LoginAsync takes the storage id as a Guid, the same type as this property.
    /// </summary>
    Guid StorageId { get; }

    /// <summary>
    /// A string id, matching the key that IPolynomApiService uses in Contains, TryGet and Remove.
    /// </summary>
    string SessionId { get; }

    /// <summary>
    /// The signed-in user.
    /// </summary>
    IUser CurrentUser { get; }

    /// <summary>
    /// Signs the user in to the storage and opens the session of this context.
    /// </summary>
    Task LoginAsync(Guid storageId, string userName, string password, bool rememberMe = true, ClientTypes? clientType = default,
        string moduleName = default, bool isWindowsAuthorization = default, CancellationToken cancellationToken = default);

    /// <summary>
    /// Synchronous, unlike LoginAsync, and takes no cancellation token.
    /// </summary>
    void Logout();

    /// <summary>
    /// These three services are exposed as properties, unlike the data services, which are obtained
    /// through Get methods.
    /// </summary>
    ISearchService SearchService { get; }

    ITicketSearchService TicketSearchService { get; }

    /// <summary>
    /// IBackgroundTaskService describes itself as serving one session, which fits its place on this
    /// per-user context.
    /// </summary>
    IBackgroundTaskService BackgroundTaskService { get; }

    /// <summary>
    /// The data-service factories start here, and each returns one repository interface for this
    /// context.
    /// </summary>
    IClassificationObjectDataService GetClassificationObjectDataService();

    IReferenceDataService GetReferenceDataService();

    IElementCatalogDataService GetElementCatalogDataService();

    IElementGroupDataService GetElementGroupDataService();

    IElementDataService GetElementDataService();

    IMaterialDataService GetMaterialDataService();

    IAssortmentInstancesDataService GetAssortmentInstancesDataService();

    /// <summary>
    /// Documents follow the same catalogue, group and item pattern as elements, and viewpoints
    /// follow it as well.
    /// </summary>
    IDocumentCatalogDataService GetDocumentCatalogDataService();

    IDocumentGroupDataService GetDocumentGroupDataService();

    IDocumentDataService GetDocumentDataService();

    IOwnedDocumentDataService GetOwnedDocumentDataService();

    IDocumentOwnerDataService GetDocumentOwnerDataService();

    IViewpointCatalogDataService GetViewpointCatalogDataService();

    IViewpointGroupDataService GetViewpointGroupDataService();

    IViewpointDataService GetViewpointDataService();

    IAssortmentDataService GetAssortmentDataService();

    IAllPartSizesDataService GetAllPartSizesDataService();

    IStandardSizesDataService GetStandardSizesDataService();

    IFileDataService GetFileDataService();

    IPropertyOwnerDataService GetPropertyOwnerDataService();

    ILinkDataService GetLinkDataService();

    ILinkInstanceDataService GetLinkInstanceDataService();

    ILinkDefinitionDataService GetLinkDefinitionDataService();

    IFavoritesDataService GetFavoritesDataService();

    IFavoritesGroupDataService GetFavoritesGroupDataService();

    IFavoritesCatalogDataService GetFavoritesCatalogDataService();

    IRecentItemDataService GetRecentItemDataService();

    /// <summary>
    /// Tree data services run from here to GetSecurityTreeDataService.
    /// </summary>
    IPropDefClassificationTreeDataService GetPropDefClassificationTreeDataService();

    IMeasureTreeDataService GetMeasureTreeDataService();

    IClassificationTreeDataService GetClassificationTreeDataService();

    /// <summary>
    /// The method name says EventTree, but it returns IEventLogTreeDataService.
    /// </summary>
    IEventLogTreeDataService GetEventTreeDataService();

    IViewpointTreeDataService GetViewpointTreeDataService();

    IFormulaTreeDataService GetFormulaTreeDataService();

    IConceptTreeDataService GetConceptTreeDataService();

    IOwnConceptPropertySourceTreeDataService GetOwnConceptPropertySourceTreeDataService();

    IFavoritesTreeDataService GetFavoritesTreeDataService();

    ILinkScopesTreeDataService GetLinkScopesTreeDataService();

    IScopeClassificationTreeDataService GetScopeClassificationTreeDataService();

    IElementLinksTreeDataService GetElementLinksTreeDataService();

    ISearchTreeDataService GetSearchTreeDataService();

    ISecurityTreeDataService GetSecurityTreeDataService();

    /// <summary>
    /// Named GetTableSource rather than Get...DataService, although it returns ITableDataService.
    /// </summary>
    ITableDataService GetTableSource();

    ITicketDataService GetTicketDataService();

    IPropertySearchDataService GetPropertySearchDataService();

    IStorageDataService GetStorageDataService();

    IRoleDataService GetRoleDataService();

    IUserDataService GetUserDataService();

    ISecurityDataService GetSecurityDataService();

    IPropertyDataService GetPropertyDataService();

    IPropertyDefinitionCatalogDataService GetPropertyDefinitionCatalogDataService();

    IPropertyDefinitionGroupDataService GetPropertyDefinitionGroupDataService();

    IPropertyDefinitionDataService GetPropertyDefinitionDataService();

    IPermissionDataService GetPermissionDataService();

    /// <summary>
    /// Measure entity, unit and measure services also exist in anonymous form on
    /// IAnonymousPolynomApi, which needs no sign-in.
    /// </summary>
    IMeasureEntityDataService GetMeasureEntityDataService();

    IMeasureUnitDataService GetMeasureUnitDataService();

    IMeasureDataService GetMeasureDataService();

    IDuplicateDataService GetDuplicateDataService();

    IConceptDataService GetConceptDataService();

    IFormulaDataService GetFormulaDataService();

    IEventLogDataService GetEventLogDataService();

    IConceptPropertySourceDataService GetConceptPropertySourceDataService();

    IUserOptionsDataService GetUserOptionsDataService();

    ILicenseDataService GetLicenseDataService();

    IRestrictedListDataService GetRestrictedListDataService();

    IExternalAuthorizationDataService GetExternalAuthorizationDataService();

    /// <summary>
    /// IPolynomApi does not extend IDisposable; IPolynomApiService.Remove is what drops a context
    /// and signs it out.
    /// </summary>
    IMaterialsLocalizationDataService GetMaterialsLocalizationDataService();
}
