/*
 * Exposes the search endpoints as typed async calls over one injected HttpClient. These cover
 * searches, property searches, stored and default conditions, duplicate handling and status. Every
 * method builds its URI from BaseAddress and a fixed api/v1/search path, then POSTs either the
 * caller's request object or an empty JSON object. It then calls EnsureSuccessStatusCode and, when
 * a result is declared, deserializes the body with the same PolynomJsonOptions.Options used for
 * the request. The class keeps no state between calls beyond the HttpClient, and disposing the
 * wrapper disposes that client.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class SearchApiClient : IDisposable
{
    /// <summary>
    /// Every request of this instance uses this client. Its BaseAddress must be set before the
    /// first call, because each method builds its URI from it.
    /// </summary>
    readonly HttpClient _httpClient;

    /// <summary>
    /// The client is stored as given, without a null check, so a null only surfaces later as an
    /// exception inside the first call.
    /// </summary>
    public SearchApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // Disposing this wrapper disposes the injected HttpClient, so any other holder of the same
        // instance can no longer send with it.
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Returns no value: the reply is judged only by its status and its body is never read. Success
    /// means a 2xx reply, and any other status surfaces as an HttpRequestException.
    /// </summary>
    public async Task CreateStoredCondition(ICreateStoredConditionRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        // Path replaces whatever path BaseAddress had, so a base address that ends in a sub-path
        // loses it. Any query on BaseAddress is carried into the request URI.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/create-stored-condition"
        };
        // A null mediaType makes JsonContent use its default application/json content type with a
        // UTF-8 charset.
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        // Throws HttpRequestException for any status outside 200–299, so the returned task throws
        // instead of completing.
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Same shape as CreateStoredCondition: the request is posted and only a success status is
    /// required.
    /// </summary>
    public async Task DeleteDuplicates(IDeleteDuplicatesRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/delete-duplicates"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Declared nullable, unlike the other single-object results. A body of JSON null yields null
    /// here, while an empty or non-JSON body makes ReadFromJsonAsync throw.
    /// </summary>
    public async Task<IStoredCondition?> DeleteStoredCondition(IIdentifierRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/delete-stored-condition"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // The cancellation token goes to both the send and the read, so cancelling while the body
        // is still arriving also aborts the call.
        var responseContent = await response.Content.ReadFromJsonAsync<IStoredCondition>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Returns one page wrapped in IPaginatedList. Any paging values must travel inside the request
    /// object, since nothing is added to the URI.
    /// </summary>
    public async Task<IPaginatedList<IPropertySearchResultObject>> ExecutePropertySearch(IPropertySearchRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/execute-property-search"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IPaginatedList<IPropertySearchResultObject>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Differs from ExecutePropertySearch only in request type and path; both decode into the same
    /// paginated result type.
    /// </summary>
    public async Task<IPaginatedList<IPropertySearchResultObject>> ExecutePropertySearchComplexScopes(IPropertySearchComplexScopesRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/execute-property-search-complex-scopes"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IPaginatedList<IPropertySearchResultObject>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Posts an identifier request and decodes a single result object rather than a page.
    /// </summary>
    public async Task<IPropertySearchResultObject> ExecutePropertySearchItem(IIdentifierRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/execute-property-search-item"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IPropertySearchResultObject>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Results decode as pages of ISearchResultItem, not the property-search result type.
    /// </summary>
    public async Task<IPaginatedList<ISearchResultItem>> ExecuteSearch(ISearchRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/execute-search"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IPaginatedList<ISearchResultItem>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Decodes a plain list with no paging wrapper, so everything the server returns arrives in one
    /// response body.
    /// </summary>
    public async Task<System.Collections.Generic.List<ITicketBaseInfo>> ExecuteTicketSearch(IExecuteSearchTicketRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/execute-ticket-search"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<System.Collections.Generic.List<ITicketBaseInfo>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Reuses the property-search page type for its result.
    /// </summary>
    public async Task<IPaginatedList<IPropertySearchResultObject>> GetCompabilityElements(IGetCompabilityElementsRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-compability-elements"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IPaginatedList<IPropertySearchResultObject>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Takes the same IIdentifierRequest as the stored-condition calls and returns a plain list.
    /// </summary>
    public async Task<System.Collections.Generic.List<IComparingCondition>> GetComparingConditions(IIdentifierRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-comparing-conditions"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<System.Collections.Generic.List<IComparingCondition>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Parameterless endpoints like this one still POST a body of {} rather than using GET or an
    /// empty body.
    /// </summary>
    public async Task<ISearchCondition> GetDefaultSearchCondition(System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-default-search-condition"
        };
        var content = JsonContent.Create(new { }, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<ISearchCondition>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    public async Task<System.Collections.Generic.List<ISearchDuplicateItem>> GetDuplicates(IGetDuplicatesRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-duplicates"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<System.Collections.Generic.List<ISearchDuplicateItem>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Nullable return: a JSON null reply reaches the caller as null.
    /// </summary>
    public async Task<ISearchCondition?> GetSearchCondition(IIdentifierRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-search-condition"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<ISearchCondition>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Each call sends a fresh parameterless POST; this class caches no status between calls.
    /// </summary>
    public async Task<ISearchStatusResponse> GetStatus(System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-status"
        };
        var content = JsonContent.Create(new { }, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<ISearchStatusResponse>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Declared non-nullable, yet a JSON null body still passes through as null because of the
    /// null-forgiving operator.
    /// </summary>
    public async Task<IStoredCondition> GetStoredCondition(IIdentifierRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-stored-condition"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IStoredCondition>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Returns the stored conditions as INamedObject entries, not the IStoredCondition type that
    /// GetStoredCondition decodes.
    /// </summary>
    public async Task<System.Collections.Generic.List<INamedObject>> GetStoredConditions(System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/get-stored-conditions"
        };
        var content = JsonContent.Create(new { }, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<System.Collections.Generic.List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    /// <summary>
    /// Like the other duplicate operations, this returns nothing and signals failure only by
    /// throwing on a non-2xx status.
    /// </summary>
    public async Task JoinDuplicates(IJoinDuplicatesRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/join-duplicates"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// The response content is never read here; only the status decides whether the call succeeds.
    /// </summary>
    public async Task ReplaceDuplicates(IReplaceDuplicatesRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/search/replace-duplicates"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }
}
