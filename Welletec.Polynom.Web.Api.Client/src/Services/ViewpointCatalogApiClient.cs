/*
 * Sends each viewpoint catalog operation to the API as a POST to a fixed path under the
 * HttpClient's base address and reads the reply once the status check passes. JSON requests and
 * replies go through the shared PolynomJsonOptions.Options, while GetByLocation sends a raw XML
 * string and GetDefaultLocation returns the reply as plain text. The only state is the injected
 * HttpClient.
 */
using System.Net.Http.Json;
using System.Text;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Each method builds its URL, posts, throws on a non-success status and then converts the reply.
/// </summary>
public class ViewpointCatalogApiClient : IDisposable
{
    /// <summary>
    /// Its BaseAddress must be set before any call, or building the request URI throws.
    /// </summary>
    private readonly HttpClient _httpClient;

    public ViewpointCatalogApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // Also disposes the HttpClient that was passed in, so it must not be used elsewhere after
        // this wrapper is disposed.
        _httpClient?.Dispose();
    }

    public async Task<IViewpointCatalog?> GetById(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        // Setting Path discards any path in BaseAddress, so each request always goes to
        // /api/v1/viewpoint-catalog/... on the base host.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint-catalog/get-by-id"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        // A catalog can only be read into this interface type if the shared options provide a
        // converter or resolver for it.
        return await response.Content.ReadFromJsonAsync<IViewpointCatalog>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<IViewpointCatalog?> GetByLocation(
        string location,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint-catalog/get-by-location"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            new StringContent(location, Encoding.UTF8, "application/xml"),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IViewpointCatalog>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<IViewpointCatalog?> GetByReference(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint-catalog/get-by-reference"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IViewpointCatalog>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<IViewpointCatalog?> GetByUid(
        IGetByUidRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint-catalog/get-by-uid"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IViewpointCatalog>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<string?> GetDefaultLocation(
        IGetDefaultLocation request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint-catalog/get-default-location"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        // Returned as raw text without JSON parsing, so a JSON-quoted reply keeps its quote
        // characters.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    public async Task<IViewpointCatalog?> Update(
        IUpdateViewpointCatalogRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint-catalog/update"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        // Returns the catalog as the server sends it back after the update.
        return await response.Content.ReadFromJsonAsync<IViewpointCatalog>(PolynomJsonOptions.Options,
            cancellationToken);
    }
}
