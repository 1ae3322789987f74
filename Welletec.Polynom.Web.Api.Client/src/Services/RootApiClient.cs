/*
 * Fetches the server description with one GET to api/description under the injected HttpClient's
 * BaseAddress and deserializes it with PolynomJsonOptions.Options. Disposing the wrapper disposes
 * that HttpClient.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class RootApiClient : IDisposable
{
    readonly HttpClient _httpClient;

    public RootApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    public async Task<IWebServerDescription> GetDescription(System.Threading.CancellationToken cancellationToken = default)
    {
        // Unlike the POST-based clients, this also clears Query, so any query string on
        // BaseAddress is dropped. The GET carries no body.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = $"api/description",
            Query = string.Empty
        };
        var response = await _httpClient.GetAsync(uriBuilder.Uri, cancellationToken);
        response.EnsureSuccessStatusCode();
        var responseContent = await response.Content.ReadFromJsonAsync<IWebServerDescription>(PolynomJsonOptions.Options, cancellationToken);
        return responseContent!;
    }
}
