/*
 * Wraps the table endpoints of a web API as typed async methods. Every method follows the same
 * path: build an absolute URL from the HttpClient's BaseAddress and a fixed route, serialize the
 * request as JSON with the shared PolynomJsonOptions, POST it, throw on a non-success status, and
 * for methods with a result deserialize the body with the same options. The only state is the
 * injected HttpClient, which the instance owns and disposes.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    /// <summary>
    /// Each method is independent, so calls may come in any order; what the server does with them
    /// is not decided here.
    /// </summary>
    public class TableApiClient : IDisposable
    {
        /// <summary>
        /// The client's BaseAddress must be absolute and non-null, because every call builds a
        /// UriBuilder from it, and UriBuilder throws on null.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// The argument is stored without a null check, so a null client only fails at the first
        /// call or not at all on Dispose.
        /// </summary>
        public TableApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// Disposes the injected HttpClient, so the caller must not keep using that client after
        /// this instance is disposed. The null-conditional covers a null passed to the constructor.
        /// </summary>
        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        /// <summary>
        /// Sends the request to create a column definition and returns the resulting hierarchical
        /// table settings.
        /// </summary>
        public async Task<IHierarchicalTableSettings> CreateTableColumnDefinition(ICreateTableColumnDefinitionRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/create-table-column-definition"
            };
            // The same options are used for both writing and reading, so property naming and
            // converters match on both sides of the call.
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            // The cancellation token is passed to the send, so a cancelled call ends with
            // OperationCanceledException rather than a response.
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            // Any non-2xx status raises HttpRequestException here, so callers never see a result
            // built from an error body.
            response.EnsureSuccessStatusCode();
            // A JSON body of null yields a null result. An interface type can only be created if
            // the shared options know how to build it.
            return await response.Content.ReadFromJsonAsync<IHierarchicalTableSettings>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Only success is checked. Any response body is ignored.
        /// </summary>
        public async Task DeleteTableColumnDefinition(IDeleteTableColumnDefinitionRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/delete-table-column-definition"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Posts the request and returns the deserialized column information.
        /// </summary>
        public async Task<IGetColumnsInfoResponse> GetColumnsInfo(IGetColumnsInfoRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/get-columns-info"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IGetColumnsInfoResponse>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns the filter values as a property value container built from the response body.
        /// </summary>
        public async Task<IPropertyValueContainer> GetFilterValues(IGetFilterValuesRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/get-filter-values"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPropertyValueContainer>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Uses POST with a JSON body, not GET, even though it only reads settings.
        /// </summary>
        public async Task<IHierarchicalTableSettings> GetSettings(IGetTableSettingsRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/get-settings"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IHierarchicalTableSettings>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Fetches table data. The whole body is read into the ITable result, so the response size
        /// bounds memory use.
        /// </summary>
        public async Task<ITable> GetTable(IGetTableRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/get-table"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ITable>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns nothing. Completion means only that the server answered with a success status.
        /// </summary>
        public async Task ResetSettingsForUser(IResetSettingsForUserRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/reset-settings-for-user"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// The request type carries no Request suffix, but it is sent the same way as the others.
        /// </summary>
        public async Task SetInheritanceSettings(ISetInheritanceSettings request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/set-inheritance-settings"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Unlike the other setters, this one returns the updated hierarchical settings from the
        /// response body.
        /// </summary>
        public async Task<IHierarchicalTableSettings> SetOverrideSettings(ISetOverrideSettingRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/set-override-settings"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IHierarchicalTableSettings>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Sends column changes for a user and checks only the status code.
        /// </summary>
        public async Task UpdateColumnsForUser(IUpdateColumnsForUserRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/update-columns-for-user"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Posts the measure-unit change for a column. No result is read.
        /// </summary>
        public async Task UpdateMeasureUnitOfColumn(IUpdateMeasureUnitOfColumnRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/update-measure-unit-of-column"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Shares its request type with UpdatePositionOfColumnsForUser. The two differ only in the
        /// route they post to.
        /// </summary>
        public async Task UpdatePositionOfColumns(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/update-position-of-columns"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Same body as UpdatePositionOfColumns, but sent to the per-user route, so choosing the
        /// method chooses the endpoint.
        /// </summary>
        public async Task UpdatePositionOfColumnsForUser(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default)
        {
            var url = new UriBuilder(_httpClient.BaseAddress)
            {
                Path = "api/v1/table/update-position-of-columns-for-user"
            };
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(url.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }
    }
}
