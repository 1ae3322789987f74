/*
 * Wraps the property-owner HTTP API: each public method posts one request to a fixed path under
 * api/v1/property-owner and either discards the reply or reads it back as JSON. Every call follows
 * the same sequence. It builds the URI from the injected client's BaseAddress, serializes the
 * request with PolynomJsonOptions.Options, posts it, and throws on a non-success status before any
 * body is read. GetByLocation sends a raw string body instead of JSON. The two upload overloads
 * send multipart form data instead, with the byte-array version funnelling into the stream
 * version. The only shared state is the HttpClient, which this class disposes.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class PropertyOwnerApiClient: IDisposable
{
    /// <summary>
    /// Supplies both the transport and the BaseAddress that every request URI starts from; it is
    /// set once in the constructor and owned by this instance from then on.
    /// </summary>
    private readonly HttpClient _httpClient;

    /// <summary>
    /// BaseAddress is not checked here; a client without one makes each later call throw when the
    /// UriBuilder is built from null.
    /// </summary>
    public PropertyOwnerApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Disposes the injected client, so a caller that shares one HttpClient across several API
    /// clients must not dispose any of them while the others are still in use.
    /// </summary>
    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Posts the request and returns once a success status arrives; the response body is not read.
    /// </summary>
    public async Task AddManyOwnConcepts(IAddManyToRequest request, CancellationToken cancellationToken = default)
    {
        // Setting Path replaces the whole path of BaseAddress rather than appending to it, so a
        // base address with path /app/ still posts to
        // /api/v1/property-owner/add-many-own-concepts, without /app.
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/add-many-own-concepts"
        };

        // Passing null for the media type leaves the default application/json with UTF-8; the
        // shared options keep naming and converters identical for every call in this class.
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        // The token covers sending the request and waiting for the response; methods that return
        // data pass it on to the body read as well.
        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        // Throws HttpRequestException for any status outside 2xx, so callers see failures as
        // exceptions, never as a returned value.
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Same request shape as AddManyOwnConcepts, which takes the same request type, but aimed at
    /// the own-properties path.
    /// </summary>
    public async Task AddManyOwnProperties(IAddManyToRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/add-many-own-properties"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Fire-and-forget on the result: success is signalled only by the absence of an exception.
    /// </summary>
    public async Task AddTablePropertyRow(IAddTablePropertyRowRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/add-table-property-row"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Returns the response body deserialized as a JSON string, or null when the server replies
    /// with the JSON literal null.
    /// </summary>
    public async Task<string?> GetBinaryPropertyValue(IGetPropertyRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-binary-property-value"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The body must be a JSON string token (quoted), not raw text; a plain unquoted body fails
        // deserialization.
        return await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Deserializes the reply straight into the response interface type, so
    /// PolynomJsonOptions.Options must know how to materialize that interface.
    /// </summary>
    public async Task<IGetPropertiesByGroupResponse?> GetByGroup(IGetPropertiesByGroupRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-by-group"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IGetPropertiesByGroupResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Looks an owner up by the identifier carried in the request and returns the deserialized
    /// owner, or null for a JSON null reply.
    /// </summary>
    public async Task<IPropertyOwnerResponse?> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-by-id"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Unlike its siblings, takes a bare string and posts it unchanged rather than wrapping it in a
    /// request object.
    /// </summary>
    public async Task<IPropertyOwnerResponse?> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-by-location"
        };

        // The string goes out as-is with content type application/xml and UTF-8, so the caller
        // must pass text the server accepts as XML; it is not escaped or validated here.
        var content = new StringContent(location, System.Text.Encoding.UTF8, "application/xml");

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Although the request is XML, the reply is still read as JSON with the shared options.
        return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Same flow as GetById, differing only in the request type and path.
    /// </summary>
    public async Task<IPropertyOwnerResponse?> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-by-uid"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Returns a value container rather than a full owner or property response.
    /// </summary>
    public async Task<IPropertyValueContainer?> GetLinkedPropertyPreview(IGetLinkedPropertyRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-linked-property-preview"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyValueContainer>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Returns the owner response type, the same one used by the GetBy lookups.
    /// </summary>
    public async Task<IPropertyOwnerResponse?> GetProperties(IGetPropertiesRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-properties"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Returns a single property response; the request type is the same one GetBinaryPropertyValue
    /// sends.
    /// </summary>
    public async Task<IPropertyResponse?> GetProperty(IGetPropertyRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-property"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Reads the image back as a JSON string value, not as raw bytes, so any binary encoding
    /// happens server-side.
    /// </summary>
    public async Task<string?> GetTileImage(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/get-tile-image"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Posts the request and returns nothing; only the status code is checked.
    /// </summary>
    public async Task Realizes(IRealizesRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/realizes"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Returns the owner as the server reports it after the post, so callers can use the result
    /// instead of issuing a separate fetch.
    /// </summary>
    public async Task<IPropertyOwnerResponse?> ReevaluateElementFormulas(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/reevaluate-element-formulas"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyOwnerResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Takes the same identifier request as ReevaluateElementFormulas but returns nothing.
    /// </summary>
    public async Task ReevaluateGroupFormulas(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/reevaluate-group-formulas"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Uses its own request type, unlike the add counterpart, which shares one request type between
    /// concepts and properties.
    /// </summary>
    public async Task RemoveManyOwnConcepts(IRemoveManyOwnConceptsRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/remove-many-own-concepts"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Completes without a result; a failure status surfaces as HttpRequestException.
    /// </summary>
    public async Task RemoveManyOwnProperties(IRemoveManyOwnPropertiesRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/remove-many-own-properties"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Posts the row removal and returns once the status is a success.
    /// </summary>
    public async Task RemoveTablePropertyRow(IRemoveTablePropertyRowRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/remove-table-property-row"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Posts the replacement row and returns once the status is a success.
    /// </summary>
    public async Task ReplaceTablePropertyRow(IReplaceTablePropertyRowRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/replace-table-property-row"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Returns the updated property response deserialized from the reply body.
    /// </summary>
    public async Task<IPropertyResponse?> SetExternalFormula(ISetExternalFormulaRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/set-external-formula"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IPropertyResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Posts the values and returns once the status is a success; no reply body is read.
    /// </summary>
    public async Task SetFormulaPropertyValues(ISetFormulaPropertyValueRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/set-formula-property-values"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Posts the values and returns once the status is a success; no reply body is read.
    /// </summary>
    public async Task SetLinkedPropertyValues(ISetLinkedPropertyValuesRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/set-linked-property-values"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// The only setter here that reads a result back, deserialized into its own response type.
    /// </summary>
    public async Task<ISetPropertyValuesResponse?> SetPropertyValues(ISetPropertyValuesRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/set-property-values"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<ISetPropertyValuesResponse>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Posts the table values and returns once the status is a success.
    /// </summary>
    public async Task SetTablePropertyValues(ISetTablePropertyValuesRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/set-table-property-values"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(requestUri.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Sends the stream as multipart form data rather than JSON and returns the JSON string the
    /// server replies with.
    /// </summary>
    public async Task<string?> UploadBinaryPropertyValue(Stream file, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress)
        {
            Path = "api/v1/property-owner/upload-binary-property-value"
        };

        using var formData = new MultipartFormDataContent();
        // Disposing the StreamContent at the end of the method also disposes the stream it wraps,
        // so the caller's stream cannot be reused after this call.
        using var fileStreamContent = new StreamContent(file);
        // The part is sent with both its form field name and its file name set to "file".
        formData.Add(fileStreamContent, "file", "file");

        var response = await _httpClient.PostAsync(requestUri.Uri, formData, cancellationToken);
        response.EnsureSuccessStatusCode();

        // As with the other string results, the reply must be a quoted JSON string; a JSON null
        // gives null.
        return await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Convenience overload that wraps the array so it can share the stream path; a null array
    /// throws before any request is made.
    /// </summary>
    public async Task<string?> UploadBinaryPropertyValue(byte[] file, CancellationToken cancellationToken = default)
    {
        // The memory stream is disposed both here and by the stream overload's content; a second
        // dispose of a MemoryStream is harmless.
        using var stream = new MemoryStream(file);

        return await UploadBinaryPropertyValue(stream, cancellationToken);
    }
}
