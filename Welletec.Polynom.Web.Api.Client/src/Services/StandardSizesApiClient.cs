/*
 * Exposes the server's standard-size endpoints as typed async methods over one injected
 * HttpClient. Each method replaces the base address's path with a fixed api/v1/standard-sizes
 * route, POSTs JSON serialized with PolynomJsonOptions.Options, throws on a non-success status and
 * decodes the body with the same options. Reads and writes alike use POST, and the parameterless
 * read sends an empty JSON object. No state is kept between calls other than the HttpClient, which
 * Dispose releases.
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
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    public class StandardSizesApiClient : IDisposable
    {
        /// <summary>
        /// Used by every method and disposed with this instance. BaseAddress must be non-null, or
        /// building the UriBuilder throws ArgumentNullException.
        /// </summary>
        private readonly HttpClient _httpClient;

        public StandardSizesApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        public async Task<IElement> Create(ICreateStandardsizeRequest request, CancellationToken cancellationToken = default)
        {
            // Path replaces any path in BaseAddress, so the route always starts at the host root
            // regardless of a base path segment.
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/create" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            // Throws HttpRequestException for non-success codes, so the element is only decoded
            // from a success response.
            response.EnsureSuccessStatusCode();
            // The created element is returned as decoded from the response body. A JSON null body
            // yields null.
            return await response.Content.ReadFromJsonAsync<IElement>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IStandardsizeDesignationTemplate> CreateTemplate(ICreateStandardsizeTemplateRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/create-template" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // Decodes into the same IStandardsizeDesignationTemplate type that GetTemplate and
            // UpdateTemplate return.
            return await response.Content.ReadFromJsonAsync<IStandardsizeDesignationTemplate>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<PaginatedList<IElement>> GetByAssortment(IGetStandardSizeRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/get-by-assortment" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // Unlike the plain List results elsewhere in this class, the body is decoded into the
            // concrete PaginatedList<IElement> type from the Models namespace.
            return await response.Content.ReadFromJsonAsync<PaginatedList<IElement>>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<List<IPropertyDefinitionBase>> GetDefinedDimensions(CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/get-defined-dimensions" };
            // There is no request parameter, so an empty anonymous object is posted as {} to keep
            // a JSON body on the request.
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(new { }, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // An empty JSON array decodes to an empty list, not null.
            return await response.Content.ReadFromJsonAsync<List<IPropertyDefinitionBase>>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<List<INamedObject>> GetPath(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/get-path" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // Decodes the JSON array into a List<INamedObject> that keeps the order in which the
            // server sent the items.
            return await response.Content.ReadFromJsonAsync<List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IStandardsizeDesignationTemplate> GetTemplate(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/get-template" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IStandardsizeDesignationTemplate>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IPropertyOwnerResponse> GetTemplateWithUnits(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/get-template-with-units" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // Takes the same request type as GetTemplate but calls a separate endpoint and decodes
            // a different type, IPropertyOwnerResponse.
            return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IStandardsizeDesignationTemplate> UpdateTemplate(IUpdateStandardSizeTemplateRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/standard-sizes/update-template" };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // Returns the template as decoded from the update response rather than echoing the
            // request back.
            return await response.Content.ReadFromJsonAsync<IStandardsizeDesignationTemplate>(PolynomJsonOptions.Options, cancellationToken);
        }
    }
}
