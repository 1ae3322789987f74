/*
 * Wraps the reference endpoints of a web API as typed async methods over one injected HttpClient.
 * Each method builds an absolute URL from the client's BaseAddress plus a fixed api/v1/reference
 * path and always sends a POST, even for reads. EnsureSuccessStatusCode turns any non-2xx status
 * into an exception, and only then is the response decoded. Requests and responses share
 * PolynomJsonOptions, so both directions use one serialization setup. The HttpClient is the only
 * state, so calls can come in any order, but none can be made after Dispose.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Net.Http.Json;
using System.Text;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class ReferenceApiClient : IDisposable
{
    /// <summary>
    /// This instance owns the client from construction on, and Dispose disposes it, so one
    /// HttpClient should not be shared between clients that each get disposed.
    /// </summary>
    private readonly HttpClient _httpClient;

    public ReferenceApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // The null-conditional call tolerates a null HttpClient passed to the constructor.
        _httpClient?.Dispose();
    }

    public async Task<IReference> Create(ICreateReferenceRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/create" };
        var url = uriBuilder.Uri;
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        // Throws HttpRequestException on any non-success status, so the body below is only read
        // for 2xx responses.
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IReference>(PolynomJsonOptions.Options, cancellationToken);
        // The ! only silences the nullable warning, so a response body of JSON null reaches the
        // caller as null.
        return result!;
    }

    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/delete" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        // No body is read; success is signalled only by the call returning without an exception.
        response.EnsureSuccessStatusCode();
    }

    public async Task<List<IReference>> GetAll(CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/get-all" };
        var url = uriBuilder.Uri;
        // new object{} serializes to {}, so the endpoint still receives a JSON body even though
        // this call takes no input.
        var content = JsonContent.Create(new object{}, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<List<IReference>>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IReference> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/get-by-id" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IReference>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IReference> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/get-by-location" };
        var url = uriBuilder.Uri;
        // The location string is not JSON-encoded; it goes as raw UTF-8 text labelled
        // application/xml and must already be in the form the endpoint expects. The reply is still
        // decoded as JSON.
        var content = new StringContent(location, Encoding.UTF8, "application/xml");
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IReference>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IReference> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/get-by-uid" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IReference>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/get-default-location" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The body is returned verbatim without JSON decoding, so any quotes or escapes the server
        // sends stay in the string.
        var result = await response.Content.ReadAsStringAsync(cancellationToken);
        return result!;
    }

    public async Task<List<IClassifiableObject>> GetEntries(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/get-entries" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Decodes a JSON array, so an empty array gives an empty list rather than null.
        var result = await response.Content.ReadFromJsonAsync<List<IClassifiableObject>>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IReference> GetOwnerReference(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/get-owner-reference" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IReference>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IReference> Update(IUpdateReferenceRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/reference/update" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IReference>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }
}
