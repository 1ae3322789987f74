/*
 * Wraps the element-catalog endpoints of a remote HTTP API, with one async method per route, over
 * the HttpClient held by the other part of this partial class. Each method builds an absolute URI
 * from the client's BaseAddress and POSTs a body. The body is JSON written with
 * PolynomJsonOptions.Options, except in GetByLocation, which sends raw text. The method throws on
 * a non-success status and then decodes the reply. The same options object writes requests and
 * reads replies, so naming and converters match in both directions.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public partial class ElementCatalogApiClient
{
    /// <summary>
    /// "api/v1/element-catalog/create"
    /// </summary>
    public async Task<IElementCatalog> Create(
        ICreateElementCatalogRequest request,
        CancellationToken cancellationToken = default)
    {
        // Setting Path replaces the whole path of BaseAddress rather than appending to it. A base
        // address whose path is /app/ still posts to /api/v1/element-catalog/create. The ! only
        // silences the compiler; a null BaseAddress makes the UriBuilder constructor throw.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/create"
        };

        // Every route here is a POST, even the lookups. The request object is serialized as JSON
        // with the shared options, and the token cancels both the send and the body read below.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        // Any non-2xx status throws HttpRequestException here, so an error body is never decoded
        // as a catalog.
        response.EnsureSuccessStatusCode();
        // The ! hides a null result: a reply body of JSON null deserializes to null despite the
        // non-nullable return type. Reading into the interface IElementCatalog only works if
        // PolynomJsonOptions.Options can map it to a concrete type.
        return (await response.Content.ReadFromJsonAsync<IElementCatalog>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-catalog/delete"
    /// </summary>
    public async Task Delete(
        IDeleteRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/delete"
        };

        // Delete reads no reply body, so success is signalled only by EnsureSuccessStatusCode not
        // throwing.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// "api/v1/element-catalog/get-by-id"
    /// </summary>
    public async Task<IElementCatalog> GetById(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/get-by-id"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementCatalog>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-catalog/get-by-location"
    /// </summary>
    public async Task<IElementCatalog> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/get-by-location"
        };

        // Unlike the other routes, the location string is sent as-is, UTF-8 encoded and labelled
        // application/xml, with no JSON quoting or escaping. The reply is still read as JSON
        // below.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, new StringContent(location, System.Text.Encoding.UTF8, "application/xml"), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementCatalog>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-catalog/get-by-reference"
    /// </summary>
    public async Task<List<IElementCatalog>> GetByReference(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/get-by-reference"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // The reply must be a JSON array; an empty array yields an empty list, not null.
        return (await response.Content.ReadFromJsonAsync<List<IElementCatalog>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-catalog/get-by-uid"
    /// </summary>
    public async Task<IElementCatalog> GetByUid(
        IGetByUidRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/get-by-uid"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementCatalog>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-catalog/get-default-location"
    /// </summary>
    public async Task<string> GetDefaultLocation(
        IGetDefaultLocation request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/get-default-location"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // The body is returned as raw text without JSON decoding. If the server answers with a
        // JSON string literal, its surrounding quotes and escapes stay in the result.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    /// <summary>
    /// "api/v1/element-catalog/update"
    /// </summary>
    public async Task<IElementCatalog> Update(
        IUpdateElementCatalogRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-catalog/update"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementCatalog>(PolynomJsonOptions.Options, cancellationToken))!;
    }
}
