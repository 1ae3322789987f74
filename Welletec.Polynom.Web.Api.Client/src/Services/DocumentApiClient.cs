/*
 * Wraps a service's document endpoints, one async method per endpoint, all sharing the single
 * HttpClient passed to the constructor. Every call, reads included, takes the same path. It builds
 * an absolute URI from the client's BaseAddress plus a fixed path and serializes the request, as
 * JSON through PolynomJsonOptions.Options or as a raw string for GetByLocation. It then POSTs it,
 * throws on a non-success status and deserializes the body with the same options. No state beyond
 * the HttpClient is kept, so the methods can be called in any order.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class DocumentApiClient : IDisposable
{
    /// <summary>
    /// Supplied by the caller and never checked for null. Its BaseAddress must be set before any
    /// request, because each method reads it to build the URI.
    /// </summary>
    private readonly HttpClient _httpClient;

    /// <summary>
    /// Dispose below disposes this same instance. A client shared with other code therefore stops
    /// working for that code once this object is disposed.
    /// </summary>
    public DocumentApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// The null-conditional call makes Dispose do nothing when the constructor was given null.
    /// Otherwise the injected HttpClient is disposed, and any later request through this object
    /// throws ObjectDisposedException.
    /// </summary>
    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    public async Task<IDocument> Create(ICreateDocumentRequest request, CancellationToken cancellationToken = default)
    {
        // Setting Path replaces the whole path of BaseAddress while keeping scheme, host, port and
        // query. For example, a base address whose path is /svc/ yields the path
        // /api/v1/document/create, so /svc is dropped. A null BaseAddress makes the UriBuilder
        // constructor throw.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/create" };
        // The null argument is the media type, which leaves the JSON default of application/json
        // in UTF-8. The same options object is used again when reading the response, so both
        // directions follow one set of serializer settings.
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        // Throws HttpRequestException for any status outside 200–299, so the body below is read
        // only on success and any error body from the server is not surfaced.
        response.EnsureSuccessStatusCode();
        // Returns null, not an exception, when the body is the JSON literal null, and throws
        // JsonException on an empty or malformed body. The token cancels the body read as well as
        // the send.
        return await response.Content.ReadFromJsonAsync<IDocument>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Same pipeline as Create; only the endpoint path and the request type differ.
    /// </summary>
    public async Task<IDocument> CreateWithValues(ICreateDocumentWithValuesRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/create-with-values" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDocument>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Nothing is read from the response; finishing without an exception is the only sign that the
    /// delete succeeded.
    /// </summary>
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/delete" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    public async Task<IDeleteManyResponse> DeleteMany(IDeleteManyRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/delete-many" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDeleteManyResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<IDocument>> GetByDocumentGroup(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-by-document-group" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // A JSON null body gives a null list rather than an empty one, so callers should check for
        // null before iterating.
        return await response.Content.ReadFromJsonAsync<List<IDocument>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<IDocument>> GetByElement(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-by-element" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IDocument>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<IDocument>> GetByElementGroup(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-by-element-group" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IDocument>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocument> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-by-id" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDocument>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocument> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-by-location" };
        // The location string is sent verbatim as the body, labelled application/xml in UTF-8,
        // instead of being JSON-encoded. A null location makes the StringContent constructor throw
        // ArgumentNullException.
        var content = new StringContent(location, System.Text.Encoding.UTF8, "application/xml");
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // Although the request body is not JSON, the answer is still parsed as JSON into an
        // IDocument.
        return await response.Content.ReadFromJsonAsync<IDocument>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocument> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-by-uid" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDocument>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-default-location" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // The raw response text is returned as is, with no JSON decoding, so any quotes or escapes
        // the server puts around the location stay in the string.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    public async Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-serial-numbers" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<ISerialNumbersResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IPropertyOwnerResponse> GetTemplate(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-template" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<IClassificationObject>> GetUsages(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/get-usages" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IClassificationObject>>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// No client-side check is made on the owners being linked. The result is whatever
    /// classification list the server sends back, or null for a JSON null body, and
    /// UnlinkDocumentOwners below behaves the same way.
    /// </summary>
    public async Task<List<IClassificationObject>> LinkDocumentOwners(ILinkDocumentOwnersRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/link-document-owners" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IClassificationObject>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<IClassificationObject>> UnlinkDocumentOwners(IUnlinkDocumentOwnersRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/unlink-document-owners" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IClassificationObject>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocument> Update(IUpdateDocumentRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/update" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // The returned IDocument is built from the response body, not from the request object
        // passed in.
        return await response.Content.ReadFromJsonAsync<IDocument>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document/update-serial-numbers" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        // As in Delete, only the status code is checked, and any response body is ignored.
        response.EnsureSuccessStatusCode();
    }
}
