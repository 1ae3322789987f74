/*
 * Wraps the property-definition-catalog endpoints in the same way as the property-definition
 * client. Each method builds a URI from BaseAddress with a fixed path that replaces any base path,
 * then POSTs JSON. A non-success status throws through EnsureSuccessStatusCode. Otherwise the body
 * is deserialized into an IPropertyDefinitionCatalog using PolynomJsonOptions.Options. The three
 * methods differ only in endpoint path and request body.
 */
using System.Net.Http.Json;

using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class PropertyDefinitionCatalogApiClient : IDisposable
{
    /// <summary>
    /// Disposed together with this client, so it should not be shared with code that keeps using
    /// it.
    /// </summary>
    private readonly HttpClient _httpClient;

    public PropertyDefinitionCatalogApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Takes no request object; the catalog to return is chosen by the server.
    /// </summary>
    public async Task<IPropertyDefinitionCatalog?> Get (CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition-catalog/get"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create(new { }, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        // Null only when the body is the JSON literal null.
        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionCatalog>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task<IPropertyDefinitionCatalog?> GetById (IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition-catalog/get-by-id"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetByIdRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionCatalog>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Same flow as GetById, but the catalog is located by its uid request instead of an id.
    /// </summary>
    public async Task<IPropertyDefinitionCatalog?> GetByUid (IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition-catalog/get-by-uid"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetByUidRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionCatalog>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }
}
