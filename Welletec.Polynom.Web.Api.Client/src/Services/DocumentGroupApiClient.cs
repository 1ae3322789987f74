/*
 * Wraps the document-group endpoints of a web API as typed async methods over one injected
 * HttpClient. Every method follows the same path. It builds an absolute URI from the client's
 * BaseAddress and serializes the request, or an empty object, as JSON with the shared
 * PolynomJsonOptions. It then POSTs it, throws on a non-success status, and deserializes the reply
 * with the same options. Lookups are POSTs too, so their filters travel in the body rather than in
 * the query string. BaseAddress must be set on the HttpClient before any call.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using System.Net.Http.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class DocumentGroupApiClient : IDisposable
{
    /// <summary>
    /// Owned by this instance: Dispose disposes it, so an HttpClient shared with other code would
    /// be closed for that code as well.
    /// </summary>
    private readonly HttpClient _httpClient;

    public DocumentGroupApiClient(HttpClient httpClient) =>
        _httpClient = httpClient;

    /// <summary>
    /// The null-conditional call lets Dispose run without throwing even if a null HttpClient was
    /// passed to the constructor.
    /// </summary>
    public void Dispose() =>
        _httpClient?.Dispose();

    public async Task<IDocumentGroup> Create(ICreateDocumentGroupRequest request, CancellationToken cancellationToken = default)
    {
        // Setting Path replaces any path already in BaseAddress, so a base with path /app/ still
        // posts to /api/v1/document-group/create. The ! only silences the compiler, and a null
        // BaseAddress makes the UriBuilder constructor throw ArgumentNullException.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/create"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        // Throws HttpRequestException for any non-2xx status before the body is read, so failures
        // reach callers as exceptions rather than as empty or null results.
        response.EnsureSuccessStatusCode();

        // The ! only suppresses the nullable warning; a reply body of JSON null still comes back
        // as null despite the non-nullable return type.
        return (await response.Content.ReadFromJsonAsync<IDocumentGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/delete"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        // No reply body is read; the status check alone decides whether the call succeeded.
        response.EnsureSuccessStatusCode();
    }

    public async Task<List<INamedObject>> GetAssortmentsDocumentsPath(CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-assortments-documents-path"
        };

        // Endpoints without parameters still receive a JSON body, the empty object {}, so these
        // requests carry a JSON content type like the others.
        var content = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        // GetAssortmentsDocumentsPath, GetMaterialsAssortmentsDocumentsPath and
        // GetMaterialsDocumentsPath share this exact shape and differ only in the endpoint path.
        return (await response.Content.ReadFromJsonAsync<List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    public async Task<List<IDocumentGroup>> GetByCatalog(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-by-catalog"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<List<IDocumentGroup>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    public async Task<List<IDocumentGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-by-group"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<List<IDocumentGroup>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// GetById, GetByLocation, GetByUid and GetStatistics declare nullable results, which is what a
    /// JSON null reply deserializes to, so callers must handle null here.
    /// </summary>
    public async Task<IDocumentGroup?> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-by-id"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IDocumentGroup>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocumentGroup?> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-by-location"
        };

        // Unlike every other call, the location is sent as raw UTF-8 text labelled application/xml
        // rather than serialized as JSON, while the reply is still parsed as JSON.
        var content = new StringContent(location, System.Text.Encoding.UTF8, "application/xml");
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IDocumentGroup>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocumentGroup?> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-by-uid"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IDocumentGroup>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-default-location"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        // The body is returned verbatim without JSON decoding, so the server's text, including any
        // quotes or whitespace, reaches the caller unchanged.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    public async Task<List<INamedObject>> GetMaterialsAssortmentsDocumentsPath(CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-materials-assortments-documents-path"
        };

        var content = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    public async Task<List<INamedObject>> GetMaterialsDocumentsPath(CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-materials-documents-path"
        };

        var content = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    public async Task<IGroupStatistics?> GetStatistics(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/get-statistics"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        // An empty or non-JSON body would make ReadFromJsonAsync throw a JsonException here rather
        // than return null.
        return await response.Content.ReadFromJsonAsync<IGroupStatistics>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Update, like Create, returns the group as the server sends it back, so the caller sees the
    /// stored state rather than its own request.
    /// </summary>
    public async Task<IDocumentGroup> Update(IUpdateDocumentGroupRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-group/update"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<IDocumentGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }
}
