/*
 * Wraps the property-definition endpoints of a remote HTTP API as async methods that all share one
 * HttpClient. Each method builds an absolute URI from the client's BaseAddress and a fixed
 * endpoint path, then POSTs the request serialized as JSON. A non-success status throws through
 * EnsureSuccessStatusCode. Methods with a result then deserialize the response body. Lookups such
 * as get-by-id are also POSTs with a JSON body, not GETs with query strings. The same
 * PolynomJsonOptions.Options instance is used to write requests and read responses.
 */
using System.Net.Http.Json;

using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class PropertyDefinitionApiClient : IDisposable
{
    /// <summary>
    /// Held for the lifetime of this client and disposed with it; its BaseAddress must be set
    /// before any endpoint method is called.
    /// </summary>
    private readonly HttpClient _httpClient;

    /// <summary>
    /// The client is stored as given, without checks; Dispose tolerates a null through its
    /// null-conditional call.
    /// </summary>
    public PropertyDefinitionApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Disposes the injected HttpClient as well, so an instance shared with other code becomes
    /// unusable there too; give this client its own HttpClient when that matters.
    /// </summary>
    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Returns no result; success is signalled only by the absence of an exception.
    /// </summary>
    public async Task AddColumn (IAddColumnRequest request, CancellationToken cancellationToken = default)
    {
        // Setting Path replaces any path already on BaseAddress rather than appending to it, so a
        // base whose path is /app/ still yields /api/v1/property-definition/add-column and the app
        // segment is dropped. The null-forgiving operator only silences the compiler: a null
        // BaseAddress makes the UriBuilder constructor throw ArgumentNullException.
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/add-column"
        }.Uri;

        // The explicit generic argument fixes the serialized contract to the declared interface,
        // so System.Text.Json writes the properties of IAddColumnRequest and not extra members of
        // the concrete object passed in.
        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IAddColumnRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        // Throws HttpRequestException for any status outside 200–299; the response body is not
        // read, so an error message from the server does not reach the caller.
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Same flow as AddColumn against the add-item endpoint, with no result.
    /// </summary>
    public async Task AddItem (IAddItemRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/add-item"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IAddItemRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Returns the definition as the server sends it back after creation.
    /// </summary>
    public async Task<IPropertyDefinition?> Create (ICreatePropertyDefinitionRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/create"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<ICreatePropertyDefinitionRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        // Checked before reading, so an error body is never deserialized as an
        // IPropertyDefinition.
        response.EnsureSuccessStatusCode();

        // Returns null only when the body is the JSON literal null; an empty or malformed body
        // throws JsonException instead. The token is passed here too, so reading a slow body can
        // be cancelled, not just the send.
        return await response.Content.ReadFromJsonAsync<IPropertyDefinition>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task Delete (IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/delete"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IDeleteRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Unlike GetByCode, GetById, GetByName and GetByUid, this lookup yields IPropertyDefinition,
    /// not IPropertyDefinitionWithItems.
    /// </summary>
    public async Task<IPropertyDefinition?> GetByAbsoluteCode (IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-by-absolute-code"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetByAbsoluteCodeRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinition>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task<IPropertyDefinitionWithItems?> GetByCode (IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-by-code"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetByCodeRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionWithItems>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Takes the general IIdentifierRequest, the same request type GetUsage sends to a different
    /// endpoint.
    /// </summary>
    public async Task<List<IPropertyDefinition>?> GetByGroup (IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-by-group"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IIdentifierRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        // An empty JSON array gives an empty list; only a JSON null body gives null.
        return await response.Content.ReadFromJsonAsync<List<IPropertyDefinition>>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task<IPropertyDefinitionWithItems?> GetById (IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-by-id"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetByIdRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionWithItems>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task<IPropertyDefinitionWithItems?> GetByName (IGetByNameRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-by-name"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetByNameRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionWithItems>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task<IPropertyDefinitionWithItems?> GetByUid (IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-by-uid"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetByUidRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionWithItems>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task<bool?> GetMoveToGroup (IGetMoveToGroupPropertyDefinitionGroupRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-move-to-group"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IGetMoveToGroupPropertyDefinitionGroupRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        // Deserializes into a non-nullable bool, so the bool? result is never null from this path;
        // a JSON null body makes the read throw JsonException instead.
        return await response.Content.ReadFromJsonAsync<bool>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    public async Task<IPropertyDefinitionUsage?> GetUsage (IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/get-usage"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IIdentifierRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        // Null only for a JSON null body; any other non-object body fails deserialization.
        return await response.Content.ReadFromJsonAsync<IPropertyDefinitionUsage>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Like AddColumn, this and the following remove calls return nothing and report failure only
    /// by throwing.
    /// </summary>
    public async Task RemoveColumn (IRemoveColumnRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/remove-column"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IRemoveColumnRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();
    }

    public async Task RemoveItem (IRemoveItemRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/remove-item"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IRemoveItemRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Write counterpart of GetMoveToGroup: it takes a different request type and returns no value
    /// on success.
    /// </summary>
    public async Task SetMoveToGroup (ISetMoveToGroupPropertyDefinitionGroupRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/set-move-to-group"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<ISetMoveToGroupPropertyDefinitionGroupRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Returns the updated definition as sent back by the server, null only for a JSON null body.
    /// </summary>
    public async Task<IPropertyDefinition?> Update (IUpdatePropertyDefinitionRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/update"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IUpdatePropertyDefinitionRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyDefinition>(options: PolynomJsonOptions.Options, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Column update, like AddColumn and RemoveColumn, returns nothing.
    /// </summary>
    public async Task UpdateColumn (IUpdateColumnRequest request, CancellationToken cancellationToken = default)
    {
        var uri = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/property-definition/update-column"
        }.Uri;

        var response = await _httpClient.PostAsync(
            uri,
            JsonContent.Create<IUpdateColumnRequest>(request, options: PolynomJsonOptions.Options),
            cancellationToken
        );

        response.EnsureSuccessStatusCode();
    }
}
