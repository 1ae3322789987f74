/*
 * Reads links and linked elements from the Polynom Web API through one injected HttpClient, which
 * Dispose also releases. Each call replaces BaseAddress's path with a fixed endpoint and posts the
 * request as JSON using PolynomJsonOptions. It throws HttpRequestException on a non-success status
 * and deserializes the response with the same options. BaseAddress must be set first, or
 * UriBuilder throws.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class LinkApiClient : IDisposable
{
    /// <summary>
    /// Owned by this instance, so disposing it also ends use of the same HttpClient by anything
    /// else holding it.
    /// </summary>
    private readonly HttpClient _httpClient;
    
    public LinkApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }
    
    public void Dispose()
    {
        // The null-conditional call keeps disposal from throwing when a null client was passed in.
        _httpClient?.Dispose();
    }
    
    /// <summary>
    /// Получает список ссылок, прикрепленных к указанному элементу
    /// </summary>
    public async Task<List<ILink>?> GetByElement(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link/get-by-element"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // A literal null body yields null and an empty array an empty list, so callers should
        // handle both.
        return await response.Content.ReadFromJsonAsync<List<ILink>>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает ссылку по ее идентификатору
    /// </summary>
    public async Task<ILink?> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link/get-by-id"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Malformed JSON throws JsonException; a null body returns null.
        return await response.Content.ReadFromJsonAsync<ILink>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает список объектов и документов, находящихся на другом конце ссылок,
    /// прикрепленных к указанному документу
    /// </summary>
    public async Task<List<ILinkedElement>?> GetLinkedElements(ILinkedElementsRequest request,
        CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/link/get-linked-elements"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The request is posted whole as JSON, and the server's list is deserialized into
        // ILinkedElement items with the shared options; a null body returns null.
        return await response.Content.ReadFromJsonAsync<List<ILinkedElement>>(PolynomJsonOptions.Options, cancellationToken);
    }
}
