/*
 * Wraps the Polynom web API's measure-entity, measure-unit, owned-document, permission and
 * property endpoints as typed async methods over one injected HttpClient per client class. Every
 * method follows the same path: it builds an absolute URI from the client's BaseAddress plus a
 * fixed "api/v1/..." path, POSTs a JSON body serialized with PolynomJsonOptions.Options, throws on
 * a non-success status, and, where a result is expected, deserializes the response body with the
 * same options. Reads, deletes and updates alike go over POST. Each class disposes the HttpClient
 * it was given, so a client instance owns that HttpClient and must not share it with code that
 * outlives it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    /// <summary>
    /// Client for the measure-entity endpoints; holds no state besides the HttpClient, so calls may
    /// be issued in any order.
    /// </summary>
    public class MeasureEntityApiClient : IDisposable
    {
        /// <summary>
        /// Supplies BaseAddress for every URI; it must be set before any call, because the
        /// UriBuilder(Uri) constructor throws ArgumentNullException on null.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Stores the given HttpClient without checks or copying; a null here only fails later, at
        /// the first call.
        /// </summary>
        public MeasureEntityApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// Disposes the injected HttpClient, so other holders of the same instance can no longer
        /// use it afterwards.
        /// </summary>
        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        /// <summary>
        /// Creates an entity without caller input: the request body is the empty anonymous object,
        /// serialized as "{}", and the server's reply is read back as the new entity.
        /// </summary>
        public async Task<IMeasureEntity> Create(CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-entity/create"}.Uri;
            // Passing null as the media type makes JsonContent use its default "application/json";
            // the shared options decide property naming and converters for the outgoing body.
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(new { }, null, PolynomJsonOptions.Options), cancellationToken);
            // Throws HttpRequestException for any status outside 200-299, so a failed call never
            // reaches the deserialization step below.
            response.EnsureSuccessStatusCode();
            // The same options are used to read as to write, so both directions agree on the JSON
            // shape; a body of JSON null makes this return null rather than throw.
            return await response.Content.ReadFromJsonAsync<IMeasureEntity>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Only confirms the call succeeded; the response content is never read, so any body the
        /// server returns is ignored.
        /// </summary>
        public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-entity/delete"}.Uri;
            // The request object itself is serialized as the body, so its runtime type's
            // properties determine the JSON sent.
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            
        }

        /// <summary>
        /// Returns the server's list as is; an empty JSON array gives an empty list and JSON null
        /// gives null.
        /// </summary>
        public async Task<List<IMeasureEntity>> GetAll(IGetAllMeasureEntityRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-entity/get-all"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IMeasureEntity>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Lookup by code; a non-success status from the server surfaces as HttpRequestException,
        /// not as a null result.
        /// </summary>
        public async Task<IMeasureEntity> GetByCode(IGetByCodeMeasureEntityRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-entity/get-by-code"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureEntity>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Same request pattern as GetByCode, differing only in endpoint path and request type.
        /// </summary>
        public async Task<IMeasureEntity> GetById(IGetByIdMeasureEntityRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-entity/get-by-id"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureEntity>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Same request pattern as GetByCode, differing only in endpoint path and request type.
        /// </summary>
        public async Task<IMeasureEntity> GetByUid(IGetByUidMeasureEntityRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-entity/get-by-uid"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureEntity>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Posts the update request and returns the entity as the server sends it back, not the
        /// request object.
        /// </summary>
        public async Task<IMeasureEntity> Update(IUpdateMeasureEntityRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-entity/update"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureEntity>(PolynomJsonOptions.Options, cancellationToken);
        }
    }

    /// <summary>
    /// Client for the measure-unit endpoints, built the same way as MeasureEntityApiClient and
    /// owning its HttpClient in the same way.
    /// </summary>
    public class MeasureUnitApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public MeasureUnitApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        /// <summary>
        /// Unlike the measure-entity Create, this one sends the caller's identifier request as the
        /// body instead of an empty object.
        /// </summary>
        public async Task<IMeasureUnit> Create(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-unit/create"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureUnit>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Succeeds silently on a 2xx status and throws otherwise; no result is returned or parsed.
        /// </summary>
        public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-unit/delete"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            
        }
        /// <summary>
        /// The cancellation token is passed to both the POST and the body read, so cancelling
        /// during either step ends the call with an OperationCanceledException.
        /// </summary>
        public async Task<IMeasureUnit> GetByCode(IGetByCodeMeasureUnitRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-unit/get-by-code"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureUnit>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns every unit the server lists for the entity named in the request; the list comes
        /// straight from the JSON array.
        /// </summary>
        public async Task<List<IMeasureUnit>> GetByEntity(IGetByEntityMeasureUnitRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-unit/get-by-entity"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IMeasureUnit>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Same pattern as GetByCode above, against the get-by-id path.
        /// </summary>
        public async Task<IMeasureUnit> GetById(IGetByIdMeasureUnitRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-unit/get-by-id"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureUnit>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns the unit as deserialized from the server's reply after the update.
        /// </summary>
        public async Task<IMeasureUnit> Update(IUpdateMeasureUnitRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/measure-unit/update"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureUnit>(PolynomJsonOptions.Options, cancellationToken);
        }
    }

    /// <summary>
    /// Read-only client for owned documents; both methods take the same IIdentifierRequest and
    /// differ only in the endpoint path.
    /// </summary>
    public class OwnedDocumentApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public OwnedDocumentApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        /// <summary>
        /// The identifier is sent in a POST body, and the result is the document list from the
        /// response, possibly empty.
        /// </summary>
        public async Task<List<IOwnedDocument>> GetByElement(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/owned-document/get-by-element"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IOwnedDocument>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Same body and result types as GetByElement; only the path segment selects the group
        /// lookup.
        /// </summary>
        public async Task<List<IOwnedDocument>> GetByElementGroup(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/owned-document/get-by-element-group"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IOwnedDocument>>(PolynomJsonOptions.Options, cancellationToken);
        }
    }

    /// <summary>
    /// Client for the permission endpoints, following the same build-POST-check-read sequence as
    /// the other classes.
    /// </summary>
    public class PermissionApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public PermissionApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        /// <summary>
        /// Sends "{}" as the body, like MeasureEntityApiClient.Create, and returns the permission
        /// from the reply.
        /// </summary>
        public async Task<IPermission> Create(CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/permission/create"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(new { }, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPermission>(PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/permission/delete"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            
        }

        /// <summary>
        /// Takes no filter: the body is always "{}", and the whole result is materialized into one
        /// list.
        /// </summary>
        public async Task<List<IPermission>> GetAll(CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/permission/get-all"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(new { }, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IPermission>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Uses the general IGetByIdRequest rather than a permission-specific request type;
        /// GetItemsById takes the same type.
        /// </summary>
        public async Task<IPermission> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/permission/get-by-id"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPermission>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Sends no caller data, only "{}", so which permissions come back is decided entirely by
        /// the server for this request.
        /// </summary>
        public async Task<List<IPermission>> GetByLogin(CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/permission/get-by-login"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(new { }, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IPermission>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns permission items rather than permissions, for the id given in the request.
        /// </summary>
        public async Task<List<IPermissionItem>> GetItemsById(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/permission/get-items-by-id"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IPermissionItem>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns the permission from the server's reply after the update.
        /// </summary>
        public async Task<IPermission> Update(IUpdatePermissionRequest request, CancellationToken cancellationToken = default)
        {
            var uri = new UriBuilder(_httpClient.BaseAddress) {Path = "api/v1/permission/update"}.Uri;
            var response = await _httpClient.PostAsync(uri, JsonContent.Create(request, null, PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPermission>(PolynomJsonOptions.Options, cancellationToken);
        }
    }

    /// <summary>
    /// Has no endpoint methods; it only holds the HttpClient and disposes it.
    /// </summary>
    public class PropertyApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public PropertyApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// Disposes the injected HttpClient, as the other client classes do.
        /// </summary>
        public void Dispose()
        {
            _httpClient?.Dispose();
        }
    }
}
