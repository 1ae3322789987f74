/*
 * Wraps the restricted-list endpoints of a web API as typed async methods over one injected
 * HttpClient. They cover the list itself, its owners, its role items and its group-property-owner
 * items. Every method follows one pipeline: build an absolute URL from BaseAddress with a fixed
 * api/v1/restricted-list path, POST a body serialized with PolynomJsonOptions, and let
 * EnsureSuccessStatusCode turn any non-2xx status into an HttpRequestException. The reply is then
 * decoded with the same options, while methods returning a plain Task read no body at all. The
 * HttpClient is the only state, so calls are independent of each other, and the instance owns that
 * client until Dispose.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Net.Http.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class RestrictedListApiClient : IDisposable
{
    /// <summary>
    /// This is the only field the class uses. Its BaseAddress supplies the scheme, host and port
    /// for every request, and it must be set before any call.
    /// </summary>
    private readonly HttpClient _httpClient;

    public RestrictedListApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // Disposing here also ends the injected HttpClient, so any other code still holding it
        // will get ObjectDisposedException afterwards.
        _httpClient?.Dispose();
    }

    public async Task AddOwner(IAddOwnerRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/add-owner" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        // Owners change only as a side effect. The method completes normally only for a 2xx reply
        // and reads nothing back.
        response.EnsureSuccessStatusCode();
    }

    public async Task<IRestrictedList> Create(CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/create" };
        var url = uriBuilder.Uri;
        // Create takes no input but still sends {} as the body, because new object { } serializes
        // to an empty JSON object.
        var content = JsonContent.Create(new object { }, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IRestrictedList>(PolynomJsonOptions.Options, cancellationToken);
        // The created list comes from the server's reply. The ! does not guard against a JSON null
        // body, which would be returned as null.
        return result!;
    }

    public async Task Delete(
        IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/delete" };
        var url = uriBuilder.Uri;
        // The request object becomes the body, and whatever the server replies on success is
        // ignored.
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    public async Task<PaginatedList<IRestrictedList>> GetAll(IGetAllRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-all" };
        var url = uriBuilder.Uri;
        // Everything the request object holds travels in the JSON body; the URL carries only the
        // fixed path, with no query string added.
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The reply must match PaginatedList's JSON shape under PolynomJsonOptions, otherwise
        // deserialization throws a JsonException instead of returning a partial result.
        var result = await response.Content.ReadFromJsonAsync<PaginatedList<IRestrictedList>>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IRestrictedList> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-by-code" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IRestrictedList>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    /// <summary>
    /// Takes the same IIdentifierRequest as GetOwners, GetRoleItems and GetStatistics, so only the
    /// path decides which result set comes back.
    /// </summary>
    public async Task<List<IRestrictedListGroupPropertyOwnerItem>> GetByGroupPropertyOwner(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-by-group-property-owner" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<List<IRestrictedListGroupPropertyOwnerItem>>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IRestrictedList> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-by-id" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IRestrictedList>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<PaginatedList<IRestrictedList>> GetByUser(IGetByUserRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-by-user" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<PaginatedList<IRestrictedList>>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<List<IIdentifiableObject>> GetOwners(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-owners" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(PolynomJsonOptions.Options, cancellationToken);
        // When the server sends [], an empty owner set comes back as an empty list, not null.
        return result!;
    }

    public async Task<IRestrictedListRole> GetRoleItem(IGetRoleItemRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-role-item" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IRestrictedListRole>(PolynomJsonOptions.Options, cancellationToken);
        // A failing status throws before decoding, so a null here can only come from a JSON null
        // body.
        return result!;
    }

    public async Task<List<IIdentifiableObject>> GetRoleItems(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-role-items" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<List<IIdentifiableObject>> GetStatistics(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/get-statistics" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The statistics reply is typed as a list of IIdentifiableObject, so callers see only what
        // that type exposes.
        var result = await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task RemoveOwner(IRemoveOwnerRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/remove-owner" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        // As with AddOwner, success is signalled only by returning without an exception.
        response.EnsureSuccessStatusCode();
    }

    public async Task<IRestrictedListGroupPropertyOwnerItem> SetItem(ISetItemRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/set-item" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        // Throws before the body is read, so a rejected item update never produces a decoded
        // result.
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IRestrictedListGroupPropertyOwnerItem>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IRestrictedList> Update(IUpdateRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/update" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IRestrictedList>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }

    public async Task<IRestrictedListRole> UpdateRoleItem(IUpdateRoleRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!) { Path = "api/v1/restricted-list/update-role-item" };
        var url = uriBuilder.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        // The cancellation token reaches both PostAsync and ReadFromJsonAsync, so cancelling can
        // stop the call during the send or during the body read.
        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        var result = await response.Content.ReadFromJsonAsync<IRestrictedListRole>(PolynomJsonOptions.Options, cancellationToken);
        return result!;
    }
}
