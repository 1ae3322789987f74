/*
 * Wraps the POST endpoints under api/v1/link-definition on the server named by the injected
 * HttpClient's BaseAddress. Each method builds an absolute URI by replacing the base address path,
 * serializes its request with the shared PolynomJsonOptions.Options and posts it, then throws on a
 * non-success status. Methods that return a value then read the response body with the same
 * options, so requests and responses follow one set of naming and converter rules. The HttpClient
 * is the only state, shared by every call and disposed by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Disposing this class also disposes the HttpClient it was given. Any other code still holding
/// that HttpClient then gets ObjectDisposedException on its next request.
/// </summary>
public class LinkDefinitionApiClient : IDisposable
{
    /// <summary>
    /// Every endpoint resolves against this client's BaseAddress. Its timeout, default headers and
    /// handler apply to every call made through this class.
    /// </summary>
    private readonly HttpClient _httpClient;

    /// <summary>
    /// The argument is stored without a null check. A null client fails only later, with a
    /// NullReferenceException when the first endpoint call reads BaseAddress.
    /// </summary>
    public LinkDefinitionApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        // The null-conditional call lets Dispose finish without throwing when the constructor
        // received null.
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Добавляет квалификатор свойства
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>ISearchPropertyQualifier</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<ISearchPropertyQualifier> AddPropertyQualifier(IEditPropertyQualifiersRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/add-property-qualifier" }.Uri;
        // JsonContent serializes the request when the content is sent, not here. A serialization
        // error therefore surfaces from PostAsync.
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        // If the token is cancelled or the HttpClient timeout elapses, the wait ends with a
        // TaskCanceledException rather than an HttpRequestException.
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        // Any status outside 200–299 throws HttpRequestException before the body is read. The
        // server's error payload never reaches the caller.
        httpResponse.EnsureSuccessStatusCode();
        // System.Text.Json cannot create an interface instance by itself, so deserializing into
        // ISearchPropertyQualifier works only if the shared options carry a converter for it. A
        // literal JSON null body returns null instead of throwing.
        return await httpResponse.Content.ReadFromJsonAsync<ISearchPropertyQualifier>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Существует ли родовой признак с таким кодом в указанной области видимости
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>bool</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<bool?> CheckElementExistInScope(ICheckElementExistInScopeRequest request, CancellationToken cancellationToken = default)
    {
        // The existence check is sent as a POST with the whole request object in the JSON body,
        // not as query parameters.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/check-element-exist-in-scope" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        // A 404 or any other failure status throws here instead of becoming false. False comes
        // only from a successful response whose body is false.
        httpResponse.EnsureSuccessStatusCode();
        // The body is read as a non-nullable bool, so a JSON null or a missing value throws
        // JsonException. The bool? result is therefore never null when the call returns.
        // The bool converts to bool? implicitly, so a successful call always returns true or
        // false.
        return await httpResponse.Content.ReadFromJsonAsync<bool>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Создать условие сравнения
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>List&lt;IComparingConditionDefinition&gt;</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<List<IComparingConditionDefinition>> CreateComparingConditionDefinition(ICreateComparingConditionDefinitionRequest request, CancellationToken cancellationToken = default)
    {
        // The method creates one condition but returns a list, parsed as-is from the response
        // body.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/create-comparing-condition-definition" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // A JSON array becomes a List and an empty array gives an empty list. A JSON null body
        // gives null, so callers need to handle both an empty list and null.
        return await httpResponse.Content.ReadFromJsonAsync<List<IComparingConditionDefinition>>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Создаёт группу ссылочных определений
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>IClassifiableObject</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<IClassifiableObject> CreateLinkDefGroup(ICreateLinkDefGroupRequest request, CancellationToken cancellationToken = default)
    {
        // The group is created by posting the request object as JSON, following the same URI rule
        // as every other method.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/create-link-def-group" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // The result type is the IClassifiableObject interface. The concrete object therefore
        // comes from whatever converter the shared options register for that interface.
        return await httpResponse.Content.ReadFromJsonAsync<IClassifiableObject>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Создать родовой признак
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>ILinkDefinition</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<ILinkDefinition> CreateLinkDefinition(ICreateLinkDefinitionRequest request, CancellationToken cancellationToken = default)
    {
        // Creation posts the full ICreateLinkDefinitionRequest as JSON to create-link-definition.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/create-link-definition" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // The created definition is read back from the body. A JSON null body would return null,
        // not throw.
        return await httpResponse.Content.ReadFromJsonAsync<ILinkDefinition>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Удалить условие сравнения
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>Task</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task DeleteComparingConditionDefinition(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Deletion uses POST with the identifier in the JSON body, not a DELETE verb or an
        // identifier in the path.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/delete-comparing-condition-definition" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        // Success is judged by the status code alone. No response body is read.
        httpResponse.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Удалить родовой признак
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>Task</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task DeleteLinkDefinition(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/delete-link-definition" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        // Because there is no result, returning without an exception is the only sign that the
        // server accepted the delete.
        httpResponse.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Получить ссылочное определение по полному коду
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>ILinkDefinition</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<ILinkDefinition> GetByAbsoluteCode(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken = default)
    {
        // The lookup key travels inside the serialized IGetByAbsoluteCodeRequest body, not in the
        // URI.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-by-absolute-code" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // A missing definition can show up in two ways, depending on the server's reply. A 404
        // throws at EnsureSuccessStatusCode, while a 200 with a null body returns null.
        return await httpResponse.Content.ReadFromJsonAsync<ILinkDefinition>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить ссылочное определение по коду
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>ILinkDefinition</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<ILinkDefinition> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        // This method uses the same IGetByCodeRequest type as GetCompabilityConditionsByCode but
        // posts it to a different route.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-by-code" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // Returns a single ILinkDefinition, or null when the body is JSON null.
        return await httpResponse.Content.ReadFromJsonAsync<ILinkDefinition>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить определение ссылки по идентификатору
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>ILinkDefinition</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<ILinkDefinition> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // The identifier is carried inside IGetByIdRequest and serialized with the shared options.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-by-id" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // Deserialization follows the same path as the other single-definition lookups and needs
        // an ILinkDefinition converter in the shared options.
        return await httpResponse.Content.ReadFromJsonAsync<ILinkDefinition>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить ссылочное определение по идентификатору конца ссылки
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>ILinkDefinition</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<ILinkDefinition> GetByLinkDefinitionEnd(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Takes the general IIdentifierRequest. Its identifier is posted as given, and the route
        // get-by-link-definition-end decides how the server interprets it.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-by-link-definition-end" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // The result is the ILinkDefinition found for that identifier, or null if the body is JSON
        // null.
        return await httpResponse.Content.ReadFromJsonAsync<ILinkDefinition>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить ссылочное определение по UID
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>ILinkDefinition</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<ILinkDefinition> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        // The UID value is sent inside IGetByUidRequest; the client does no format check on it.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-by-uid" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // Same read step as the other lookups: one definition, or null for a JSON null body.
        return await httpResponse.Content.ReadFromJsonAsync<ILinkDefinition>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить условия сравнения объектов по коду
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>List&lt;INamedObject&gt;</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<List<INamedObject>> GetCompabilityConditionsByCode(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        // The route string has to match the server's route character for character, spelling
        // included; the method name mirrors it.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-compability-conditions-by-code" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // Each list element goes through the shared options' handling for INamedObject. An empty
        // array gives an empty list.
        return await httpResponse.Content.ReadFromJsonAsync<List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить операции сравнения
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>List&lt;ICompareOperationMetadata&gt;</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<List<ICompareOperationMetadata>> GetCompareOperationsMetadata(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Takes an IIdentifierRequest and posts it to get-compare-operations-metadata.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-compare-operations-metadata" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // The metadata list is deserialized element by element, so every element needs the
        // ICompareOperationMetadata handling in the shared options.
        return await httpResponse.Content.ReadFromJsonAsync<List<ICompareOperationMetadata>>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить условия сравнения ссылочных определений по id
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>List&lt;IComparingConditionDefinition&gt;</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<List<IComparingConditionDefinition>> GetComparingConditionDefinitions(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // The identifier request selects whose comparing condition definitions the server returns.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-comparing-condition-definitions" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // Returns the same list type as the create and update calls for comparing conditions. An
        // empty array means none exist, while a JSON null body gives null.
        return await httpResponse.Content.ReadFromJsonAsync<List<IComparingConditionDefinition>>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Получить цепочку объектов
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>List&lt;INamedObject&gt;</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<List<INamedObject>> GetPath(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Posts the identifier to get-path and expects back a sequence of named objects.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/get-path" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // The order of the list is the order of the JSON array, so whatever sequence the server
        // sends is kept.
        return await httpResponse.Content.ReadFromJsonAsync<List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Удалить квалификатор свойства
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>Task</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task RemovePropertyQualifier(IEditPropertyQualifiersRequest request, CancellationToken cancellationToken = default)
    {
        // Uses the same IEditPropertyQualifiersRequest type as AddPropertyQualifier, so one
        // request object can drive both adding and removing.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/remove-property-qualifier" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        // As with the other void calls, a 2xx status is the only check and the body is ignored.
        httpResponse.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Обновить условие сравнения
    /// </summary>
    /// <param name="request">request</param>
    /// <param name="cancellationToken">cancellationToken</param>
    /// <returns>List&lt;IComparingConditionDefinition&gt;</returns>
    /// <exception cref="HttpRequestException"></exception>
    public async Task<List<IComparingConditionDefinition>> UpdateComparingConditionDefinition(IUpdateComparingConditionDefinitionRequest request, CancellationToken cancellationToken = default)
    {
        // The update sends the full IUpdateComparingConditionDefinitionRequest as JSON to
        // update-comparing-condition-definition.
        var requestUri = new UriBuilder(_httpClient.BaseAddress!) { Path = $"api/v1/link-definition/update-comparing-condition-definition" }.Uri;
        var jsonContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var httpResponse = await _httpClient.PostAsync(requestUri, jsonContent, cancellationToken);
        httpResponse.EnsureSuccessStatusCode();
        // Like the create call, the update returns a list parsed from the body rather than a
        // single updated condition.
        return await httpResponse.Content.ReadFromJsonAsync<List<IComparingConditionDefinition>>(PolynomJsonOptions.Options, cancellationToken);
    }
}
