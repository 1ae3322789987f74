/*
 * Fetches single sign-on settings with one POST over an injected HttpClient that is disposed
 * together with this instance.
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
    public class SsoApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public SsoApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        public async Task<ISsoSettingsResponse> GetSettings(CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/sso/get-settings" };
            // The endpoint takes no input, yet an empty anonymous object is still sent, so the
            // POST carries a JSON body of {} with a JSON content type.
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(new { }, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ISsoSettingsResponse>(PolynomJsonOptions.Options, cancellationToken);
        }
    }
}
