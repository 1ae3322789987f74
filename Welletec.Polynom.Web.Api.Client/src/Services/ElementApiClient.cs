/*
 * Exposes the element endpoints of a web API as async methods over one injected HttpClient. Each
 * method builds an absolute URI from the client's BaseAddress and a fixed path under
 * api/v1/element. It POSTs the request, throws on a non-success status, and reads the body back
 * with the shared PolynomJsonOptions. Most requests are sent as JSON through the same options.
 * GetByLocation instead posts a raw string, GetDefaultLocation returns the body text unparsed, and
 * the two Update...Locations/SerialNumbers methods ignore the body. The client is the only state,
 * so calls need no particular order, but the object must not be used after Dispose.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// The primary-constructor HttpClient must have BaseAddress set before any call. Every method
/// dereferences it with the null-forgiving operator, so a null base makes the UriBuilder
/// constructor throw ArgumentNullException instead of sending a request.
/// </summary>
public class ElementApiClient(HttpClient httpClient) : IDisposable
{
    /// <summary>
    /// The one client shared by every method. Requests carry no per-call headers, so
    /// authentication, timeouts and default headers all come from how the caller configured this
    /// client.
    /// </summary>
    private readonly HttpClient _httpClient = httpClient;

    #region Dispose

    public void Dispose()
    {
        // Disposes the client even though the caller created it. Anyone else holding the same
        // HttpClient loses it too, and later calls here throw ObjectDisposedException. The
        // null-conditional only matters if null was passed to the constructor.
        _httpClient?.Dispose();
    }

    #endregion

    /// <summary>
    /// Создание документа.
    /// </summary>
    public async Task<IElement> Create(ICreateElementRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/create"
        };


        // The null argument is the media type, so the default JSON media type is used. The request
        // is serialized as its declared interface type with PolynomJsonOptions, so which concrete
        // properties are written depends on those options.
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        // Throws HttpRequestException for any non-2xx status before the body is read. Callers
        // therefore see failures as exceptions, never as a partially filled result.
        response.EnsureSuccessStatusCode();

        // Deserializing into the interface IElement depends on PolynomJsonOptions supplying a way
        // to build a concrete type. The trailing ! only silences the nullable warning: a literal
        // JSON null body still returns null despite the non-nullable signature.
        return (await response.Content.ReadFromJsonAsync<IElement>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Создание документа с инициализированными значениями его свойств.
    /// </summary>
    public async Task<IElement> CreateWithValues(
        ICreateElementWithValuesRequest request, CancellationToken cancellationToken = default)
    {
        // Same request and response flow as Create; only the endpoint path and the request type
        // differ, and the result is likewise read as an IElement.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/create-with-values"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<IElement>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Удаление объекта из базы данных.
    /// </summary>
    public async Task<List<IIdentifiableObject>> Delete(IDeleteElementRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/delete"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The body must be a JSON array. An empty array [] yields an empty list rather than null,
        // while a JSON null body yields null through the ! suppression.
        return (await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(PolynomJsonOptions.Options
            , cancellationToken))!;
    }

    /// <summary>
    /// Удаление объектов из базы данных.
    /// </summary>
    public async Task<IDeleteManyElementsResponse> DeleteMany(IDeleteManyElementsRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/delete-many"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Unlike Delete, which returns a list, the result here is a single response object whose
        // shape is fixed by IDeleteManyElementsResponse and PolynomJsonOptions.
        return (await response.Content.ReadFromJsonAsync<IDeleteManyElementsResponse>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Получение расположения объекта.
    /// </summary>
    public async Task<string> GetBoLocation(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-bo-location"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The body is parsed as a JSON string, so the server must send it quoted. A body of "a/b"
        // (with the quotes) returns a/b, while an unquoted a/b fails to parse; compare
        // GetDefaultLocation, which returns the text as is.
        return (await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Получение экземпляров документов для документа.
    /// </summary>
    public async Task<List<IElement>> GetByDocument(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-by-document"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // A JSON array of elements is expected; an empty array gives an empty list.
        return (await response.Content.ReadFromJsonAsync<List<IElement>>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Получение списка экземпляров документов, связанных с заданным объектом.
    /// </summary>
    public async Task<List<IElement>> GetByGroup(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-by-group"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Same request shape as GetByDocument, with the identifier sent to a different endpoint
        // and the result again read as a list of elements.
        return (await response.Content.ReadFromJsonAsync<List<IElement>>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Получение экземпляра документа по его идентификатору.
    /// </summary>
    public async Task<IElement> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-by-id"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The result is a single element; a JSON null body comes back as null.
        return (await response.Content.ReadFromJsonAsync<IElement>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Получение экземпляра документа по его расположению.
    /// </summary>
    public async Task<IElement> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-by-location"
        };


        // The location is sent as plain UTF-8 text labeled application/xml, not JSON-encoded, so
        // no quotes or escaping are added. The response is still parsed as JSON. A null location
        // makes the StringContent constructor throw ArgumentNullException before any request is
        // made.
        var content = new StringContent(location, System.Text.Encoding.UTF8, "application/xml");
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Even though the request body is not JSON, the reply is deserialized with the same JSON
        // options as the other element lookups.
        return (await response.Content.ReadFromJsonAsync<IElement>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Получение эклемпляра документа по его идентификатору в базе данных.
    /// </summary>
    public async Task<IElement> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-by-uid"
        };


        // Posted as JSON like GetById but through IGetByUidRequest, so the two lookups use
        // different request shapes and endpoints.
        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<IElement>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Получение экземпляров документов для точки зрения.
    /// </summary>
    public async Task<List<IElement>> GetByViewpoint(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-by-viewpoint"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // A JSON array of elements is expected, read the same way as GetByDocument and GetByGroup.
        return (await response.Content.ReadFromJsonAsync<List<IElement>>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Получение расположения документа при создании.
    /// </summary>
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-default-location"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
        // Returns the raw body without JSON parsing. If the server sends a JSON string such as
        // "x", the result keeps the quotes ("x" with quotes), whereas GetBoLocation would return
        // x. An empty body gives an empty string.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    /// <summary>
    /// Получение дополнительных расположений объекта.
    /// </summary>
    public async Task<IGetExtraLocationsResponse> GetExtraLocations(IIdentifierRequest request
        , CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-extra-locations"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Read into a single response interface, not a list, so the extra locations arrive inside
        // whatever structure IGetExtraLocationsResponse defines.
        return (await response.Content.ReadFromJsonAsync<IGetExtraLocationsResponse>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    public async Task<string> GetKkLocation(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-kk-location"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Parsed as a JSON string exactly like GetBoLocation, so the body must be a quoted JSON
        // string.
        return (await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Получение конечного определения связи для сортировки присоединенных
    /// материалов
    /// </summary>
    public async Task<ILinkDefinitionEnd> GetLinkDefEndForSortMat(
        IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-link-def-end-for-sort-mat"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // A single link-definition end object is read back; a JSON null body returns null through
        // the ! suppression.
        return (await response.Content.ReadFromJsonAsync<ILinkDefinitionEnd>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Получение расположений связанных документов
    /// </summary>
    public async Task<List<string>> GetLinkedElementsLocations(
        IGetLinkedElementsLocationsRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-linked-elements-locations"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Each location arrives as a JSON string inside an array; an empty array yields an empty
        // list.
        return (await response.Content.ReadFromJsonAsync<List<string>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Получение последовательных (серийных) номеров документа в заданном окружении.
    /// </summary>
    public async Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-serial-numbers"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Read as one response object; UpdateSerialNumbers posts the corresponding update to a
        // separate endpoint.
        return (await response.Content.ReadFromJsonAsync<ISerialNumbersResponse>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Получает шаблон свойств, который описывает атрибуты, связи и
    /// простановочные свойства объекта.
    /// </summary>
    public async Task<IPropertyOwnerContainer> GetTemplate(IGetTemplateRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/get-template"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The template comes back as an IPropertyOwnerContainer, so PolynomJsonOptions must be
        // able to materialize that interface.
        return (await response.Content.ReadFromJsonAsync<IPropertyOwnerContainer>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Привязка способов связи документа к точкам зрения.
    /// </summary>
    public async Task<List<IElement>> LinkElementsToViewpoint(ILinkElementsToViewpointRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/link-elements-to-viewpoint"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Returns the affected elements as a list read from a JSON array.
        return (await response.Content.ReadFromJsonAsync<List<IElement>>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Снятие привязок документов к точкам зрения.
    /// </summary>
    public async Task<List<IElement>> UnlinkElementsFromViewpoint(
        IUnlinkElementsFromViewpointRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/unlink-elements-from-viewpoint"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Mirrors LinkElementsToViewpoint with the unlink endpoint and request type; the result is
        // again a list of elements.
        return (await response.Content.ReadFromJsonAsync<List<IElement>>(PolynomJsonOptions.Options,
            cancellationToken))!;
    }

    /// <summary>
    /// Обновление объекта в базе данных.
    /// </summary>
    public async Task<IDocument> Update(IUpdateElementRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/update"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Update reads the reply as IDocument, while Create and CreateWithValues read IElement, so
        // callers get a different result type from update than from create.
        return (await response.Content.ReadFromJsonAsync<IDocument>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// Обновление дополнительных расположений объекта.
    /// </summary>
    public async Task UpdateExtraLocations(IUpdateExtraLocationsRequest request
        , CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/update-extra-locations"
        };


        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        // The response body is never read; success is signaled only by returning without an
        // exception from the status check.
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Обновление последовательных (серийных) номеров документа в заданном
    /// окружении.
    /// </summary>
    public async Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request
        , CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/element/update-serial-numbers"
        };


        var content = JsonContent.Create(request, null
            , PolynomJsonOptions.Options);
        // As in UpdateExtraLocations, only the status code matters here, and any response body is
        // discarded.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }
}
