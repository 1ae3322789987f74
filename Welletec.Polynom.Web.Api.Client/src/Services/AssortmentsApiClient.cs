using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using System.Net.Http.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// API для асортиментных исполнений полимерно-сеточной модели (ПСМ)
/// </summary>
public class AssortmentsApiClient(HttpClient httpClient) : IDisposable
{
    /// <summary>
    /// This HttpClient is owned by the client and disposed with it; do not pass in one that is also
    /// used elsewhere.
    /// </summary>
    private readonly HttpClient _httpClient = httpClient;

    /// <inheritdoc />
    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Создает  исполнение полимерно-сеточной модели (ПСМ) в БД
    /// </summary>
    /// <param name="request"> Запрос на создание исполнения полимерно-сеточной модели (ПСМ) </param>
    /// <param name="cancellationToken"> <see cref="CancellationToken"/></param>
    /// <returns> Созданное исполнение полимерно-сеточной модели (ПСМ) </returns>
    public async Task<IElement?> Create(ICreateAssortmentRequest request, CancellationToken cancellationToken = default)
    {
        // Assigning Path replaces any path in BaseAddress, so only scheme, host and port carry
        // over into the request URL.
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/assortments/create" }.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IElement?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает асортиментные исполнения полимерно-сеточной модели (ПСМ) по идентификатору материала
    /// </summary>
    /// <param name="request"> Запрос для получения асортиментные исполнения полимерно-сеточной модели (ПСМ) по идентификатору материала </param> 
    /// <param name="cancellationToken"> <see cref="CancellationToken"/></param>
    /// <returns></returns>
    public async Task<List<IElement>?> GetByMaterial(IGetAssortmentRequest request, CancellationToken cancellationToken = default)
    {
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/assortments/get-by-material" }.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // An empty JSON array gives an empty list, and a JSON null gives null, so callers have to
        // handle both.
        return await response.Content.ReadFromJsonAsync<List<IElement>?>(PolynomJsonOptions.Options, cancellationToken);

    }

    /// <summary>
    /// Возвращает путь доступа асортиментного исполнения полимерно-сеточной модели (ПСМ)
    /// </summary>
    /// <param name="cancellationToken"> <see cref="CancellationToken"/></param>
    /// <returns></returns>
    public async Task<List<INamedObject>?> GetPath(CancellationToken cancellationToken = default)
    {
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/assortments/get-path" }.Uri;
        // The endpoint takes no parameters, but an empty JSON object is still sent as the POST
        // body, presumably so the request has a JSON body like every other call.
        var content = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<List<INamedObject>?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Привязывает свойство материала асортиментнному исполнению полимерно-сеточной модели (ПСМ)
    /// </summary>
    /// <param name="request"> Запрос на привязку свойства материала асортиментнному исполнению полимерно-сеточной модели (ПСМ) </param>
    /// <param name="cancellationToken"> <see cref="CancellationToken"/></param>
    /// <returns></returns>
    public async Task LinkToMaterials(ILinkMaterialsRequest request, CancellationToken cancellationToken = default)
    {
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/assortments/link-to-materials" }.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        // No response body is read. Success means only a 2xx status; any other status throws
        // HttpRequestException.
        response.EnsureSuccessStatusCode();
    }
}
