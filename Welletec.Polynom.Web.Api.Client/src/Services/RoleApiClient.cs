/*
 * Exposes the role endpoints as typed async calls over one injected HttpClient. Each method POSTs
 * a JSON body to a fixed path under BaseAddress, throws on a non-success status and deserializes
 * the reply, using PolynomJsonOptions.Options in both directions.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class RoleApiClient : IDisposable
{
    readonly HttpClient _httpClient;

    public RoleApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // Disposing this wrapper disposes the HttpClient passed to the constructor, so any other
        // code holding that same instance can no longer use it. The null-conditional covers a null
        // having been passed in.
        _httpClient?.Dispose();
    }

    public async Task<System.Collections.Generic.List<IRole>> GetAll(System.Threading.CancellationToken cancellationToken = default)
    {
        // Setting Path replaces any path already on BaseAddress, while its scheme, host, port and
        // query are kept. If BaseAddress is unset, the UriBuilder constructor throws.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/role/get-all"
        };
        // GetAll takes no input but still POSTs an empty JSON object, {}, as its body.
        var content = JsonContent.Create(new { }, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<System.Collections.Generic.List<IRole>>(PolynomJsonOptions.Options, cancellationToken);
        // A reply body of JSON null comes back as null despite the non-nullable return type.
        return responseContent!;
    }

    public async Task<IRole> GetById(IGetByIdRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/role/get-by-id"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IRole>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }

    public async Task<IRole> GetByUid(IGetByUidRequest request, System.Threading.CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/v1/role/get-by-uid"
        };
        var content = JsonContent.Create(request, mediaType: null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IRole>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }
}
