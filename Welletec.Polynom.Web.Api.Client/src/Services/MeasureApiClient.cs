/*
 * Wraps the single measure endpoint, POSTing a JSON request and returning the response as a
 * string.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class MeasureApiClient : IDisposable
{
    private readonly HttpClient _httpClient;

    public MeasureApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // Disposes the injected HttpClient along with this client.
        _httpClient?.Dispose();
    }

    public async Task<string> GetAll(IGetAllMeasureRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/measure/get-all"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        // ReadFromJsonAsync<string> expects the body to be a JSON string literal and returns its
        // unquoted value. A JSON object or array body throws JsonException instead of being
        // returned as text.
        return await responseMessage.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken);
    }
}
