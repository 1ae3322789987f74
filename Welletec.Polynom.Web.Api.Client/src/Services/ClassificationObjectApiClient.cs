using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Wraps the classification-object endpoints. Every call is a POST to a fixed path under the base
/// address, and every answer except GetLocation and UpdateClassId is read back as JSON with the
/// shared PolynomJsonOptions.
/// </summary>
public class ClassificationObjectApiClient : IDisposable
{
    #region Fields

    private readonly HttpClient _httpClient;

    #endregion Fields

    #region Ctors

    /// <summary>
    /// The client takes ownership of the given HttpClient. Its BaseAddress must be set before any
    /// call, since every method dereferences it with the null-forgiving operator.
    /// </summary>
    public ClassificationObjectApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    #endregion Ctors

    #region Public methods

    /// <summary>
    /// This disposes the injected HttpClient itself, so an instance shared with other callers
    /// becomes unusable after this call.
    /// </summary>
    public void Dispose() => _httpClient?.Dispose();

    /// <summary>
    /// Возвращает права доступа к объектам классификации.
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения и идентификаторы объектов.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с коллекцией прав доступа для объектов классификации.</returns>
    public async Task<List<IClassificationAccessRight>> GetAccessRights(IAccessRightsRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-access-rights",
        };

        // The request must be serialised with the same options used for reading, so that property
        // naming matches on both sides.
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // Any non-2xx status throws HttpRequestException here, before the body is read, so callers
        // never see a partial or error payload.
        response.EnsureSuccessStatusCode();

        // The target is an interface type, so deserialisation depends on PolynomJsonOptions
        // knowing how to build it. A JSON body of "null" still yields null despite the
        // null-forgiving operator.
        return await response.Content.ReadFromJsonAsync<List<IClassificationAccessRight>>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Возвращает объект классификации по его идентификатору.
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения и идентификатор объекта.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с объектом классификации.</returns>
    public async Task<IClassificationObject> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-by-id",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // A literal "null" body gives a null result here, even though the declared return type is
        // non-nullable.
        return await response.Content.ReadFromJsonAsync<IClassificationObject>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Возвращает объект классификации по его расположению.
    /// </summary>
    /// <param name="location">Расположение объекта в XML-формате.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с объектом классификации.</returns>
    public async Task<IClassificationObject> GetByLocation(string location, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-by-location",
        };

        // This is the only call whose body is not JSON. The location XML is posted verbatim as
        // UTF-8 "application/xml", while the response is still parsed as JSON.
        var content = new StringContent(location, Encoding.UTF8, "application/xml");
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IClassificationObject>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Возвращает объект классификации по его глобальному идентификатору (UID).
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения и UID объекта.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с объектом классификации.</returns>
    public async Task<IClassificationObject> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-by-uid",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IClassificationObject>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Возвращает расположение объекта классификации в XML-формате.
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения и уникальный идентификатор объекта.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с расположением объекта в виде XML-строки.</returns>
    public async Task<string> GetLocation(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-location",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The body is returned as raw text, without JSON parsing, so the location XML reaches the
        // caller exactly as the server sent it.
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }

    /// <summary>
    /// Возвращает расположения объектов классификации.
    /// </summary>
    /// <param name="request">Запрос, содержащий параметры для получения расположений объектов классификации.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с ответом, содержащим список расположений объектов.</returns>
    public async Task<IGetLocationsResponse> GetLocations(IGetLocationsRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-locations",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The response is a wrapper object rather than a bare list, unlike GetAccessRights and
        // GetParentGroups.
        return await response.Content.ReadFromJsonAsync<IGetLocationsResponse>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Возвращает элементы из дополнительных классификаций, связанных с объектами классификации.
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения и уникальный идентификатор объекта классификации.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с коллекцией идентификаторов связанных элементов.</returns>
    public async Task<ILinkedElement> GetMultiClassificationElements(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-multi-classification-elements",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<ILinkedElement>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Возвращает пути дополнительных классификаций, связанных с объектами классификации.
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения и уникальный идентификатор объекта классификации.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача со списком путей классификаций для объекта.</returns>
    public async Task<List<List<INamedObject>>> GetMultiClassificationPaths(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-multi-classification-paths",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Each inner list is one classification path, so an object with no linked classifications
        // yields an outer list with no elements.
        return await response.Content.ReadFromJsonAsync<List<List<INamedObject>>>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Возвращает родительские группы объекта классификации.
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения и идентификатор объекта.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача с коллекцией родительских групп объекта классификации.</returns>
    public async Task<List<IClassificationObject>> GetParentGroups(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/get-parent-groups",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<List<IClassificationObject>>(
            PolynomJsonOptions.Options, cancellationToken)!;
    }

    /// <summary>
    /// Изменяет идентификатор класса владельца для объекта классификации.
    /// </summary>
    /// <param name="request">Запрос, содержащий контекст выполнения, идентификатор объекта и идентификатор нового класса владельца.</param>
    /// <param name="cancellationToken">Токен отмены.</param>
    /// <returns>Задача без возвращаемого значения.</returns>
    public async Task UpdateClassId(IUpdateClassIdRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/classification-object/update-class-id",
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // Success is signalled only by the status code. The response body, if any, is ignored.
        response.EnsureSuccessStatusCode();
    }

    #endregion Public methods
}
