/*
 * Wraps the document-catalog endpoints with the same steps as the document client. It builds a URI
 * by replacing the BaseAddress path with a fixed api/v1/document-catalog path, POSTs the request,
 * throws on a failure status and reads the JSON body through PolynomJsonOptions.Options. The class
 * offers lookups by id, uid, reference and location, default-location retrieval and update, and
 * keeps no state between calls.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class DocumentCatalogApiClient : IDisposable
{
    /// <summary>
    /// BaseAddress must be set, because each method dereferences it with the null-forgiving
    /// operator and UriBuilder throws if it is null.
    /// </summary>
    private readonly HttpClient _httpClient;

    public DocumentCatalogApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Disposes the client passed to the constructor, so an HttpClient shared with other clients
    /// becomes unusable for all of them once this object is disposed.
    /// </summary>
    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    public async Task<IDocumentCatalog> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document-catalog/get-by-id" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDocumentCatalog>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocumentCatalog> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document-catalog/get-by-location" };
        // The location is posted as plain UTF-8 text labelled application/xml rather than as JSON,
        // yet the reply is read as JSON.
        var content = new StringContent(location, System.Text.Encoding.UTF8, "application/xml");
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDocumentCatalog>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Uses IIdentifierRequest, the same request type the document client uses for its group,
    /// element and template lookups.
    /// </summary>
    public async Task<IDocumentCatalog> GetByReference(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document-catalog/get-by-reference" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDocumentCatalog>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IDocumentCatalog> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document-catalog/get-by-uid" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDocumentCatalog>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document-catalog/get-default-location" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // Returns the body text undecoded, so a JSON-quoted answer keeps its quotes.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    public async Task<IDocumentCatalog> Update(IUpdateDocumentCatalogRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/document-catalog/update" };
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // The catalog comes from the response body, and is null when that body is the JSON literal
        // null.
        return await response.Content.ReadFromJsonAsync<IDocumentCatalog>(PolynomJsonOptions.Options, cancellationToken);
    }
}
