/*
 * Wraps the link-instance endpoints of a web API as async methods over one injected HttpClient.
 * Every method follows the same steps. It builds an absolute URI from the client's BaseAddress
 * with a fixed path, serializes the request object to JSON with the shared
 * PolynomJsonOptions.Options, and POSTs it. It then throws through EnsureSuccessStatusCode on any
 * non-2xx status. Methods with a result deserialize the response body with the same options, and
 * the rest never read the body. The class holds no state besides the HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class LinkInstanceApiClient : IDisposable
{
    /// <summary>
    /// Owned by this instance from construction on. Dispose disposes it, so an HttpClient shared
    /// with other API clients becomes unusable for all of them once any one of them is disposed.
    /// </summary>
    private readonly HttpClient _httpClient;

    /// <summary>
    /// There is no null check, so a null httpClient only fails at the first call, with a
    /// NullReferenceException when BaseAddress is read.
    /// </summary>
    public LinkInstanceApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // The null-conditional lets Dispose complete even when the constructor received null.
        _httpClient?.Dispose();
    }

    public async Task AddConcepts(IAddConceptsRequest request, CancellationToken cancellationToken = default)
    {
        // Setting Path replaces the whole path of BaseAddress rather than appending to it, while
        // scheme, host and port are kept. A base whose path is /polynom/ still yields
        // /api/v1/link-instance/add-concepts. BaseAddress must be set, since UriBuilder throws on
        // a null Uri. Query is not reset, so a query string on BaseAddress is carried into the
        // request.
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/add-concepts"
        };

        // Uses the same options that the methods below use to read responses, so names and
        // converters match in both directions.
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        // Throws HttpRequestException for any status outside 200–299. The body is not read, so no
        // server error text reaches the caller.
        responseMessage.EnsureSuccessStatusCode();
    }

    public async Task AddProperties(IAddPropertiesRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/add-properties"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();
    }

    public async Task<List<IIdentifiableObject>> CreateLinkElements(ILinkElementsRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/create-link-elements"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        // The body must be a JSON array. A literal null body yields a null list, not an empty one.
        return await responseMessage.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task CreateLinkMaterialsAssortments(ILinkMaterialsAssortmentsRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/create-link-materials-assortments"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();
    }

    public async Task DeleteLinks(IDeleteLinksRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/delete-links"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Lookups use POST with a JSON body, just like the writes, rather than GET with query
    /// parameters.
    /// </summary>
    public async Task<ILinkInstance> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/get-by-id"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        // A literal null body yields null rather than throwing, so callers should check the
        // result.
        return await responseMessage.Content.ReadFromJsonAsync<ILinkInstance>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<ILinkInstance> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/get-by-uid"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        return await responseMessage.Content.ReadFromJsonAsync<ILinkInstance>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IGetDetailedInfoResponse> GetDetailedInfo(IGetDetailedInfoRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/get-detailed-info"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        return await responseMessage.Content.ReadFromJsonAsync<IGetDetailedInfoResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Takes a delete-concept request but posts to the remove-concept path. It finishes once the
    /// status check passes.
    /// </summary>
    public async Task RemoveConcept(IDeleteConceptRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/remove-concept"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();
    }

    public async Task RemoveProperties(IDeletePropertiesRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link-instance/remove-properties"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();
    }
}
