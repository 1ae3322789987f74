/*
 * Exposes the Polynom Web API formula endpoints (appointment, deletion, evaluation and lookups) as
 * asynchronous methods over one injected HttpClient. Each method builds an absolute URI by
 * replacing the path of the client's BaseAddress with a fixed endpoint. It then posts the request
 * serialized with PolynomJsonOptions and throws HttpRequestException on any non-success status.
 * When a result is returned, the body is deserialized with the same options. Lookups and
 * evaluations are sent as POST with a JSON body, not as GET with query parameters. BaseAddress
 * must be set before any call, and disposing this object disposes the HttpClient.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class FormulaApiClient : IDisposable
{
    /// <summary>
    /// Owned by this instance: Dispose releases it, so sharing it with other clients ties their
    /// lifetime to this one.
    /// </summary>
    private readonly HttpClient _httpClient;
    
    public FormulaApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }
    
    public void Dispose()
    {
        // The null-conditional call keeps disposal from throwing for an instance built with a null
        // client.
        _httpClient?.Dispose();
    }
    
    /// <summary>
    /// Производит добавление объекта в документ/формулу при помощи формулы назначения
    /// </summary>
    public async Task<List<IContractAppointedFormula>?> AddToFormulaAppointer(IAddAppointedFormulaRequest request,
        CancellationToken cancellationToken = default)
    {
        // UriBuilder throws ArgumentNullException if BaseAddress is null. Assigning Path discards
        // any base path and keeps scheme, host, port and query.
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/add-to-formula-appointer"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Returns the list the server sends back after the addition; a literal null body gives
        // null, and an empty array gives an empty list.
        return await response.Content.ReadFromJsonAsync<List<IContractAppointedFormula>>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Удаляет формулу по ее идентификатору
    /// </summary>
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/delete"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // Delete reads no body; completing without an exception is the only success signal.
        response.EnsureSuccessStatusCode();
    }
    
    /// <summary>
    /// Вычисляет значение формулы свойства
    /// </summary>
    public async Task<IPropertyValue?> EvaluateProperty(IEvaluatePropertyFormulaRequest request,
        CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/evaluate-property"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The evaluated value is deserialized into IPropertyValue with the shared options;
        // malformed JSON throws JsonException, and a null body yields null.
        return await response.Content.ReadFromJsonAsync<IPropertyValue>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает описание формулы по значению поля CODE
    /// </summary>
    public async Task<IFormula?> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/get-by-code"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Callers must check for null: a literal null body deserializes to null rather than
        // throwing.
        return await response.Content.ReadFromJsonAsync<IFormula>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает список формул назначения объекту Polynom при помощи формулы назначения
    /// </summary>
    public async Task<List<IContractAppointedFormula>?> GetByFormulaAppointer(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/get-by-formula-appointer"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Same list semantics as AddToFormulaAppointer: null for a null body, an empty list for an
        // empty array.
        return await response.Content.ReadFromJsonAsync<List<IContractAppointedFormula>>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает описание формулы по ее идентификатору
    /// </summary>
    public async Task<IFormula?> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // GetById, GetByUid and GetByCode differ only in endpoint path and request type; each
        // reads the body as IFormula in the same way.
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/get-by-id"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IFormula>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает описание формулы по ее идентификатору внешней системы
    /// </summary>
    public async Task<IFormula?> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/get-by-uid"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IFormula>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает список n последних запущенных формул
    /// </summary>
    public async Task<List<IFormula>?> GetRecent(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/get-recent"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // The request carries only what IIdentifierRequest holds, and the number of formulas in
        // the list is whatever the server returns.
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<List<IFormula>>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает страницу упорядоченного списка наименований n последних запущенных формул
    /// </summary>
    public async Task<IPaginatedList<INamedObject>?> GetRecentList(IGetRecentPaginatedRequest request,
        CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/formula/get-recent-list"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Whatever the request holds, including any paging fields, is sent in the JSON body, and
        // the page is read back with the same shared options; a null body yields null.
        return await response.Content.ReadFromJsonAsync<IPaginatedList<INamedObject>>(PolynomJsonOptions.Options, cancellationToken);
    }
}
