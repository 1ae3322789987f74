/*
 * Wraps the recent-item HTTP API with the same pattern as the other API clients: a URI is built
 * from the injected HttpClient's BaseAddress, a JSON body is posted, and a non-success status
 * throws before any reply is read. Only Get reads a body, a list of recent items.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class RecentItemApiClient: IDisposable
{
    /// <summary>
    /// Owned by this instance and disposed with it; its BaseAddress roots every request.
    /// </summary>
    private readonly HttpClient _httpClient;

    public RecentItemApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Also disposes the injected client, which must therefore not be shared past this object's
    /// lifetime.
    /// </summary>
    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    public async Task Create(IIdentifierRequest identifier, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/recent-item/create"
        };

        var content = JsonContent.Create(identifier, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    public async Task Delete(IDeleteRequest identifier, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/recent-item/delete"
        };

        var content = JsonContent.Create(identifier, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    public async Task<List<IRecentItem>?> Get(CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/recent-item/get"
        };

        // Posts an empty JSON object, {}, as the body even though the call takes no input.
        var content = JsonContent.Create(new { }, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Null when the server replies with the JSON literal null; an empty array gives an empty
        // list.
        return await response.Content.ReadFromJsonAsync<List<IRecentItem>>(PolynomJsonOptions.Options, cancellationToken);
    }
}
