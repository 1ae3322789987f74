/*
 * Wraps the materials endpoints. These create a material, list the materials of an assortment,
 * read a path and link materials to assortments. Each method builds its URI by replacing the
 * BaseAddress path and POSTs a JSON body serialized with PolynomJsonOptions.Options. It then
 * throws on a non-2xx status. Methods returning data deserialize the body with the same options.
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

public class MaterialsApiClient : IDisposable
{
    /// <summary>
    /// Disposing this client also disposes this HttpClient.
    /// </summary>
    private readonly HttpClient _httpClient;

    public MaterialsApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    public async Task<IElement> Create(ICreateMaterial request, CancellationToken cancellationToken = default)
    {
        // BaseAddress must be non-null. Its path is discarded in favour of
        // api/v1/materials/create.
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/materials/create"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        // A literal null body yields null instead of an element.
        return await responseMessage.Content.ReadFromJsonAsync<IElement>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<IElement>> GetByAssortment(IGetMaterialRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/materials/get-by-assortment"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        // The body must be a JSON array. A null body returns a null list.
        return await responseMessage.Content.ReadFromJsonAsync<List<IElement>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task<List<INamedObject>> GetPath(CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/materials/get-path"
        };

        // An empty anonymous object serializes to {}, so this parameterless endpoint still
        // receives a JSON body with an application/json content type.
        var request = new
        {
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        responseMessage.EnsureSuccessStatusCode();

        return await responseMessage.Content.ReadFromJsonAsync<List<INamedObject>>(PolynomJsonOptions.Options, cancellationToken);
    }

    public async Task LinkToAssortments(ILinkAssortmentsRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilder = new(_httpClient.BaseAddress!)
        {
            Path = "api/v1/materials/link-to-assortments"
        };

        var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);

        HttpResponseMessage responseMessage = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        // Completes once the status check passes. Any response body is not read.
        responseMessage.EnsureSuccessStatusCode();
    }
}
