/*
 * Each public method sends one POST request to a fixed path of the viewpoint API under the
 * HttpClient's base address and, when the server returns a success status, turns the reply into
 * the method's return type. Most methods serialize a request object as JSON and read JSON back,
 * both with the shared PolynomJsonOptions.Options, so request and reply formats depend on those
 * options. GetByLocation instead sends a raw XML string, and GetDefaultLocation returns the reply
 * body as plain text. The methods keep no state between calls except the injected HttpClient, so
 * they may be called in any order.
 */
using System.Net.Http.Json;
using System.Text;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Typed wrapper over the viewpoint endpoints; every operation, including reads such as GetById, is
/// sent as a POST with its arguments in the body rather than in the query string.
/// </summary>
public class ViewpointApiClient : IDisposable
{
    /// <summary>
    /// Injected by the caller and used for every request; its BaseAddress must be set before any
    /// method is called, or the UriBuilder constructor throws.
    /// </summary>
    private readonly HttpClient _httpClient;

    public ViewpointApiClient(HttpClient httpClient)
    {
        // The argument is stored without a null check, so a null client only fails on the first
        // request.
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // Disposing this wrapper also disposes the HttpClient it was given, so any other code
        // holding that HttpClient cannot use it afterwards; the null-conditional call tolerates a
        // null field.
        _httpClient?.Dispose();
    }

    public async Task<IViewpoint?> Create(
        ICreateViewpointRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/create"
        };

        // The request is serialized with the shared options, so property naming and type handling
        // must match what the server expects.
        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        // A non-success status throws HttpRequestException here, before the body is read, so
        // callers never see an error payload as a result.
        response.EnsureSuccessStatusCode();
        // Deserializing into an interface only works if PolynomJsonOptions.Options supplies a
        // converter or resolver for IViewpoint; a JSON null body gives a null result, while an
        // empty body throws.
        return await response.Content.ReadFromJsonAsync<IViewpoint>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// Same flow as Create, differing only in endpoint and request type.
    /// </summary>
    public async Task<IViewpoint?> CreateWithValues(
        ICreateViewpointWithValuesRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/create-with-values"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IViewpoint>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// Only success or failure is reported: the reply body is never read, so the task completes
    /// once the status check passes.
    /// </summary>
    public async Task Delete(
        IDeleteRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/delete"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Unlike Delete, this reads the reply and returns the server's description of the bulk
    /// deletion.
    /// </summary>
    public async Task<IDeleteManyResponse?> DeleteMany(
        IDeleteManyRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/delete-many"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IDeleteManyResponse>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// Returns whatever list the server sends; an empty JSON array gives an empty list, and a JSON
    /// null gives null.
    /// </summary>
    public async Task<List<IViewpoint>?> GetByElement(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-by-element"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IViewpoint>>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// Takes a plain identifier request, unlike GetByElement, which takes a get-by-id request.
    /// </summary>
    public async Task<List<IViewpoint>?> GetByGroup(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-by-group"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IViewpoint>>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<IViewpoint?> GetById(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-by-id"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IViewpoint>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// The location string is sent as the body unchanged, labelled application/xml with UTF-8
    /// encoding, so the caller must supply the XML the server expects; nothing is escaped or
    /// wrapped in JSON.
    /// </summary>
    public async Task<Viewpoint?> GetByLocation(
        string location,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-by-location"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            new StringContent(location, Encoding.UTF8, "application/xml"),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        // Reads into the concrete Viewpoint class rather than IViewpoint, so this result does not
        // rely on an interface converter.
        return await response.Content.ReadFromJsonAsync<Viewpoint>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<IViewpoint?> GetByUid(
        IGetByUidRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-by-uid"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IViewpoint>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<string?> GetDefaultLocation(
        IGetDefaultLocation request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-default-location"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        // The body is returned as raw text without JSON parsing; if the server replies with the
        // JSON string "abc", the result keeps its quotes, giving "abc" with the quote characters
        // included.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    public async Task<string?> GetKkLocation(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-kk-location"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        // Unlike GetDefaultLocation, the reply is parsed as a JSON string, so a body of "abc" in
        // quotes yields abc without them; a body that is not a JSON string throws.
        return await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<ISerialNumbersResponse?> GetSerialNumbers(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-serial-numbers"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        // Deserialized into an interface type, so it depends on the shared options in the same way
        // as the viewpoint results.
        return await response.Content.ReadFromJsonAsync<ISerialNumbersResponse>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<IPropertyOwnerResponse?> GetTemplate(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-template"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);

        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// The reply is a list of classification objects rather than viewpoints, so its deserialization
    /// depends on the options handling IClassificationObject.
    /// </summary>
    public async Task<List<IClassificationObject>?> GetUsages(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/get-usages"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);
            
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IClassificationObject>>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// The server replies with a list of viewpoints, which this method returns without further
    /// processing.
    /// </summary>
    public async Task<List<IViewpoint>?> LinkViewpointsToElement(
        ILinkViewpointsToElementRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/link-viewpoints-to-element"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);
            
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IViewpoint>>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    /// <summary>
    /// Mirrors LinkViewpointsToElement: the request goes to the unlink endpoint and the reply is
    /// the server's list of viewpoints.
    /// </summary>
    public async Task<List<IViewpoint>?> UnlinkViewpointsFromElement(
        IUnlinkViewpointsFromElementRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/unlink-viewpoints-from-element"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);
            
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<List<IViewpoint>>(PolynomJsonOptions.Options,
            cancellationToken);
    }

    public async Task<IViewpoint?> Update(
        IUpdateViewpointRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/update"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);
            
        response.EnsureSuccessStatusCode();
        // Returns the viewpoint as the server sends it back after the update, not the object that
        // was sent.
        return await response.Content.ReadFromJsonAsync<IViewpoint>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task UpdateSerialNumbers(
        IUpdateSerialNumbersRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/viewpoint/update-serial-numbers"
        };

        var response = await _httpClient.PostAsync(
            uriBuilder.Uri,
            JsonContent.Create(request, options: PolynomJsonOptions.Options),
            cancellationToken);
            
        // As with Delete, the reply body is ignored and only the status is checked.
        response.EnsureSuccessStatusCode();
    }
}
