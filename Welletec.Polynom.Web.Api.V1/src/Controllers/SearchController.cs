/*
 * Routes search requests to four back ends of the api object that each action gets from GetApi:
 * the full-text SearchService, the property search data service (conditions and stored
 * conditions), the duplicate data service and the ticket data service. Every action first awaits
 * GetApi with the request's cancellation token, which ASP.NET Core ties to the client connection.
 * It then forwards request fields unchanged and returns the service's result as the response. No
 * state is kept between actions, so they carry no call order of their own.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// Full-text search, search by property values with its stored conditions, and the search for duplicates.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class SearchController : WebApiControllerBase
{
    public SearchController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// The request carries no condition or values to store, so none are handed over.
    /// </summary>
    [HttpPost("CreateStoredCondition")]
    public async Task CreateStoredCondition(ICreateStoredConditionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertySearchDataService().SaveSearchConditionsAsync(request.Name, request.OwnerScope, null, null, cancellationToken);
    }

    [HttpPost("DeleteDuplicates")]
    public async Task DeleteDuplicates(IDeleteDuplicatesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetDuplicateDataService().DeleteDuplicatesAsync(request.DuplicateItems, cancellationToken);
    }

    [HttpPost("DeleteStoredCondition")]
    public async Task DeleteStoredCondition(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertySearchDataService().DeleteStoredConditionAsync(request, cancellationToken);
    }

    [HttpPost("ExecutePropertySearch")]
    public async Task<IPaginatedList<IPropertySearchResultObject>> ExecutePropertySearch(IPropertySearchRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Page number and page size go through as given, so SearchAsync alone settles what a zero
        // or out-of-range page yields. FastSearch is forwarded to the service here.
        return await api.GetPropertySearchDataService().GetSearchResultAsync(request.OwnerScope, request.Condition, request.Values, request.PageNumber, request.PageSize, request.FastSearch, cancellationToken);
    }

    [HttpPost("ExecutePropertySearchComplexScopes")]
    public async Task<IPaginatedList<IPropertySearchResultObject>> ExecutePropertySearchComplexScopes(IPropertySearchComplexScopesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The token is passed by name, so any optional parameters between PageSize and it keep
        // their defaults. Unlike ExecutePropertySearch, no FastSearch value is passed.
        return await api.GetPropertySearchDataService().GetComplexOwnerScopeSearchResultAsync(request.GroupedOwnerScope, request.Condition, request.Values, request.PageNumber, request.PageSize, cancellationToken: cancellationToken);
    }

    [HttpPost("ExecutePropertySearchItem")]
    public async Task<IPropertySearchResultObject> ExecutePropertySearchItem(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole identifier request, not just one field of it, goes to the service, and a
        // single IPropertySearchResultObject comes back.
        return await api.GetPropertySearchDataService().GetSearchResultItemAsync(request, cancellationToken);
    }

    [HttpPost("ExecuteSearch")]
    public async Task<IPaginatedList<ISearchResultItem>> ExecuteSearch(ISearchRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole request goes to SearchService, a property of the api object rather than a
        // Get…DataService call. GetStatus reads the same service.
        return await api.SearchService.SearchAsync(request, cancellationToken);
    }

    [HttpPost("ExecuteTicketSearch")]
    public async Task<List<ITicketBaseInfo>> ExecuteTicketSearch(IExecuteSearchTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes the same request type as TicketController.ExecuteSearch but goes through the
        // ticket data service instead of TicketSearchService. It returns a plain list of
        // ITicketBaseInfo rather than a paginated one, even though page number and size are
        // passed.
        return await api.GetTicketDataService().SearchAsync(request.SearchText, request.PageNumber, request.PageSize, cancellationToken);
    }

    [HttpPost("GetCompabilityElements")]
    public async Task<IPaginatedList<IPropertySearchResultObject>> GetCompabilityElements(IGetCompabilityElementsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike the other property searches, no condition, values or owner scope are sent. The
        // element id and link definition end id select what is listed, paged by PageNumber and
        // PageSize.
        return await api.GetPropertySearchDataService().GetCompabilityElementsAsync(request.ElementId, request.LinkDefinitionEndId, request.PageNumber, request.PageSize, cancellationToken);
    }

    [HttpPost("GetComparingConditions")]
    public async Task<List<IComparingCondition>> GetComparingConditions(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertySearchDataService().GetComparingConditions(request, cancellationToken);
    }

    [HttpPost("GetDefaultSearchCondition")]
    public async Task<ISearchCondition> GetDefaultSearchCondition(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request body, so the returned condition depends on no caller input.
        return await api.GetPropertySearchDataService().GetDefaultSearchConditionAsync(cancellationToken);
    }

    [HttpPost("GetDuplicates")]
    public async Task<List<ISearchDuplicateItem>> GetDuplicates(IGetDuplicatesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Looks for duplicates of request.SourceElement within request.OwnerScope. The result is a
        // plain list with no paging, so its length is whatever the service returns.
        return await api.GetDuplicateDataService().GetDuplicateSearchResultAsync(request.OwnerScope, request.SourceElement, cancellationToken);
    }

    [HttpPost("GetSearchCondition")]
    public async Task<ISearchCondition> GetSearchCondition(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertySearchDataService().GetSearchConditionAsync(request, cancellationToken);
    }

    /// <summary>
    /// Whether the full-text search is ready, as the client reads it.
    /// </summary>
    [HttpPost("GetStatus")]
    public async Task<ISearchStatusResponse> GetStatus(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // GetStatus is synchronous and is not awaited; only the awaited GetApi makes this action
        // asynchronous. Its value is wrapped in a new SearchStatusResponse so the reply has the
        // ISearchStatusResponse shape.
        return new SearchStatusResponse { Status = api.SearchService.GetStatus() };
    }

    [HttpPost("GetStoredCondition")]
    public async Task<IStoredCondition> GetStoredCondition(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertySearchDataService().GetStoredConditionAsync(request, cancellationToken);
    }

    [HttpPost("GetStoredConditions")]
    public async Task<List<INamedObject>> GetStoredConditions(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the stored conditions only as INamedObject entries. GetStoredCondition, given an
        // identifier, returns one as a full IStoredCondition.
        return await api.GetPropertySearchDataService().GetStoredConditionsListAsync(cancellationToken);
    }

    [HttpPost("JoinDuplicates")]
    public async Task JoinDuplicates(IJoinDuplicatesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The six request collections are forwarded in a fixed order: values, elements,
        // properties, documents, links, view points.
        await api.GetDuplicateDataService().JoinDuplicatesAsync(request.Values, request.Elements, request.Properties, request.Documents, request.Links, request.ViewPoints, cancellationToken);
    }

    [HttpPost("ReplaceDuplicates")]
    public async Task ReplaceDuplicates(IReplaceDuplicatesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes the same DuplicateItems argument as DeleteDuplicates. Which of the two routes is
        // posted decides whether the duplicates are replaced or deleted.
        await api.GetDuplicateDataService().ReplaceDuplicatesAsync(request.DuplicateItems, cancellationToken);
    }
}
