/*
 * Wraps the server's security endpoints in typed async calls over one injected HttpClient. Every
 * method follows the same three steps: it builds an absolute URI from the client's base address
 * and a fixed path, POSTs the request object as JSON with PolynomJsonOptions.Options, then throws
 * on a non-success status. Methods with a return type then decode the response body with the same
 * options, and the others ignore the body. No state is kept between calls beyond the HttpClient,
 * so the methods can be called in any order.
 */
#nullable disable

using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    public class SecurityApiClient : IDisposable
    {
        /// <summary>
        /// Used by every method. Its BaseAddress must be set before the first call, because
        /// building a UriBuilder from a null Uri throws ArgumentNullException.
        /// </summary>
        private readonly HttpClient _httpClient;

        public SecurityApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void Dispose()
        {
            // Disposes the injected HttpClient itself, so this instance takes ownership of it, and
            // any other holder of the same HttpClient can no longer send requests afterwards. The
            // null-conditional keeps Dispose from throwing when the constructor received null.
            _httpClient?.Dispose();
        }

        public async Task<IConcept> AddConcept(IGroupConceptsEditRequest request, CancellationToken cancellationToken = default)
        {
            // Setting Path replaces whatever path the base address had but keeps its scheme, host,
            // port and query. A base address ending in /app/ would still post to
            // /api/v1/security/add-concept at the root of that host, not under /app.
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/add-concept" };
            // The request is serialized with the same options that are later used to read the
            // response, so both directions share one set of serializer settings. The token can
            // cancel the send.
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            // A non-2xx status throws HttpRequestException here, before the body is read, so an
            // error payload is never decoded as an IConcept.
            response.EnsureSuccessStatusCode();
            // Reading uses the same cancellation token. A response body of JSON null yields null,
            // since nullable checks are off in this file.
            return await response.Content.ReadFromJsonAsync<IConcept>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task AddRight(IAddRightRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/add-right" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            // Only the status is checked. The response body, if any, is ignored and nothing is
            // returned.
            response.EnsureSuccessStatusCode();
        }

        public async Task AddRightCatalog(IAddRightRequest request, CancellationToken cancellationToken = default)
        {
            // Differs from AddRight only in the endpoint path, and both take the same
            // IAddRightRequest.
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/add-right-catalog" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task<List<IStructureRight>> GetCatalogRights(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/get-catalog-rights" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // The whole JSON array is buffered into a List. An empty array gives an empty list,
            // not null.
            return await response.Content.ReadFromJsonAsync<List<IStructureRight>>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IGroupSecurity> GetGroupRights(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/get-group-rights" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IGroupSecurity>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<List<IRole>> GetRolesByReference(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/get-roles-by-reference" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IRole>>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task RemoveConcept(IGroupConceptsEditRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/remove-concept" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            // Uses the same request type as AddConcept, but returns nothing, where AddConcept
            // decodes and returns an IConcept.
            response.EnsureSuccessStatusCode();
        }

        public async Task RemoveRight(IRemoveRightRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/remove-right" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task RemoveRightCatalog(IRemoveRightRequest request, CancellationToken cancellationToken = default)
        {
            // Takes the same request type as RemoveRight, and only the path selects the catalog
            // variant.
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/remove-right-catalog" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task UpdateCatalogRightSettings(ICatalogRightSettingsRequest request, CancellationToken cancellationToken = default)
        {
            // The three update-right-settings methods share this shape, but each posts its own
            // request interface to its own path. None of them reads anything back.
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/update-catalog-right-settings" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task UpdateConceptRightSettings(IConceptRightSettingsRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/update-concept-right-settings" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task UpdateGroupRightSettings(IGroupRightSettingsRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/security/update-group-right-settings" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }
    }
}
