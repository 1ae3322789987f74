/*
 * Wraps the user-options endpoints of the web API over one caller-supplied HttpClient, POSTing
 * JSON to fixed api/v1/user-options paths under BaseAddress. Endpoints without input still send a
 * body, an empty JSON object. Results are read back with PolynomJsonOptions.Options. Non-success
 * statuses surface as HttpRequestException, and disposing this object disposes the HttpClient.
 */
#nullable enable
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Threading;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    public class UserOptionsApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public UserOptionsApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        /// <summary>
        /// Takes ownership of the injected HttpClient, so any other holder of it cannot use it
        /// after this runs.
        /// </summary>
        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        public async Task<IUserOptions> Get(CancellationToken cancellationToken = default)
        {
            // Assigning Path drops any path segment of BaseAddress, so the request goes to
            // api/v1/user-options/get at the root of the base host.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user-options/get"
            };

            // An empty anonymous object serializes to {}, so the endpoint receives a JSON body
            // even though this method takes no parameters.
            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(new { }, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IUserOptions>(Json.PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IUserNotificationsOptions> GetUserNotificationsOptions(CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user-options/get-user-notifications-options"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(new { }, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IUserNotificationsOptions>(Json.PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Unlike Get and GetUserNotificationsOptions, this read sends an identifier request in the
        /// body instead of an empty object.
        /// </summary>
        public async Task<IUserOptionsForRestrictedList> GetUserOptionsForRestrictedList(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user-options/get-user-options-for-restricted-list"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IUserOptionsForRestrictedList>(Json.PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns nothing; success is signaled only by EnsureSuccessStatusCode not throwing.
        /// </summary>
        public async Task SetUserNotificationsOptions(IUpdateUserNotificationsOptionsRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user-options/set-user-notifications-options"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task<IUserOptions> Update(IUpdateUserOptionsRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user-options/update"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            // Deserializes the options returned after the update with the shared options; a JSON
            // null body gives null.
            return await response.Content.ReadFromJsonAsync<IUserOptions>(Json.PolynomJsonOptions.Options, cancellationToken);
        }
    }
}
