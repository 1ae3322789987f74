/*
 * Reads and writes storage settings through two POST calls over an injected HttpClient, which is
 * disposed together with this instance. Both calls replace the base address's path with an
 * api/v1/storage route, throw on a non-success status and decode the body with
 * PolynomJsonOptions.Options.
 */
#nullable disable

using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    public class StorageApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public StorageApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        public async Task<object> GetStorageSettings(CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/storage/get-storage-settings" };
            // An empty anonymous object is posted as {} because the endpoint takes no input.
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(new { }, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // The body is decoded as object, so callers get an untyped value whose runtime type
            // depends on the serializer options. SetStorageSettings, by contrast, returns a typed
            // IStorageSettingsResponse.
            return await response.Content.ReadFromJsonAsync<object>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IStorageSettingsResponse> SetStorageSettings(ISetStorageSettingsRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/storage/set-storage-settings" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IStorageSettingsResponse>(PolynomJsonOptions.Options, cancellationToken);
        }
    }
}
