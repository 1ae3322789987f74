/*
 * Wraps the element-group endpoints of a remote HTTP API in async methods that share the
 * HttpClient from the other part of this partial class. Each call builds an absolute URI from
 * BaseAddress and POSTs a JSON body written with PolynomJsonOptions.Options, except GetByLocation,
 * which sends raw text. It throws on a non-success status and decodes the reply as JSON with the
 * same options; GetDefaultLocation instead returns the body text. Lookups by catalog or group and
 * the statistics call all take an IIdentifierRequest and differ only in route and reply type.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public partial class ElementGroupApiClient
{
    /// <summary>
    /// "api/v1/element-group/create"
    /// </summary>
    public async Task<IElementGroup> Create(
        ICreateElementGroupRequest request,
        CancellationToken cancellationToken = default)
    {
        // Assigning Path discards any path already on BaseAddress, so the route always resolves
        // from the host root. A null BaseAddress makes the UriBuilder constructor throw despite
        // the !.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/create"
        };

        // Reads and writes both go through POST with a JSON body. The cancellation token covers
        // the send here and the body read below.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        // A non-2xx status throws HttpRequestException before any body is read, so a server error
        // body is never decoded as a group.
        response.EnsureSuccessStatusCode();
        // The ! hides that a JSON null reply yields null. Reading into the interface IElementGroup
        // depends on PolynomJsonOptions.Options supplying a concrete type for it.
        return (await response.Content.ReadFromJsonAsync<IElementGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-group/delete"
    /// </summary>
    public async Task Delete(
        IDeleteRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/delete"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        // Delete returns nothing, so a successful status is the only confirmation the caller gets.
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// "api/v1/element-group/get-by-catalog"
    /// </summary>
    public async Task<List<IElementGroup>> GetByCatalog(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/get-by-catalog"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // Expects a JSON array in reply. GetByGroup below has the same shape and differs only in
        // route, so the two are easy to mix up when editing.
        return (await response.Content.ReadFromJsonAsync<List<IElementGroup>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-group/get-by-group"
    /// </summary>
    public async Task<List<IElementGroup>> GetByGroup(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/get-by-group"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<List<IElementGroup>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-group/get-by-id"
    /// </summary>
    public async Task<IElementGroup> GetById(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/get-by-id"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-group/get-by-location"
    /// </summary>
    public async Task<IElementGroup> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/get-by-location"
        };

        // The location is posted as a raw UTF-8 string with an application/xml content type rather
        // than as JSON, while the reply is still read as JSON.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, new StringContent(location, System.Text.Encoding.UTF8, "application/xml"), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-group/get-by-uid"
    /// </summary>
    public async Task<IElementGroup> GetByUid(
        IGetByUidRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/get-by-uid"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-group/get-default-location"
    /// </summary>
    public async Task<string> GetDefaultLocation(
        IGetDefaultLocation request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/get-default-location"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // Returns the body text unchanged, without JSON decoding, so a quoted JSON string from the
        // server keeps its quotes.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    /// <summary>
    /// "api/v1/element-group/get-statistics"
    /// </summary>
    public async Task<IGroupStatistics> GetStatistics(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/get-statistics"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // Statistics come back as a single IGroupStatistics object decoded with the same options,
        // so that interface also needs a concrete mapping in PolynomJsonOptions.Options.
        return (await response.Content.ReadFromJsonAsync<IGroupStatistics>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/element-group/update"
    /// </summary>
    public async Task<IElementGroup> Update(
        IUpdateElementGroupRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element-group/update"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IElementGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }
}
