using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using System.Net.Http.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Client for the assortment-instances endpoints. It owns and disposes the injected HttpClient, and
/// builds every URL from BaseAddress with the path replaced.
/// </summary>
public class AssortmentInstancesApiClient(HttpClient httpClient) : IDisposable
{

    private readonly HttpClient _httpClient = httpClient;

    public void Dispose()
    {
        // Disposes the shared HttpClient; later calls through any other holder of it will fail.
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Возвращает количество исполнений полимерно-сеточной модели (ПСМ) или ее части в БД
    /// </summary>
    /// <param name="request"> Запрос количества исполнений полимерно-сеточной модели (ПСМ) или ее части в БД </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<int?> Count(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Count uses the same POST-with-JSON-body pattern as the other calls, even though it only
        // reads data.
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/assortment-instances/count"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Read as a non-nullable int, so a JSON null body throws rather than giving null; the int?
        // return never carries null from here.
        return await response.Content
            .ReadFromJsonAsync<int>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Создает исполнение полимерно-сеточной модели (ПСМ)
    /// </summary>
    /// <param name="request"> Запрос на создание исполнения полимерно-сеточной модели (ПСМ) </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<List<IElement>?> Create(ICreateAssortmentInstanceRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/assortment-instances/create"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<List<IElement>?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает исполнение полимерно-сеточной модели (ПСМ)
    /// </summary>
    /// <param name="request">Запрос на получени исполнения полимерно-сеточной модели (ПСМ)</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<List<IAssortmentInstance>?> Get(IGetAssortmentInstanceRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/assortment-instances/get"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<List<IAssortmentInstance>?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает ссылочные объекты исполнения полимерно-сеточной модели
    /// </summary>
    /// <param name="location">Положение асортиментного исполнения полимерно-сеточной модели (ПСМ)</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IAssortmentInstanceLinkablesResponse?> GetLinkedObjects(string location, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/assortment-instances/get-linked-objects"
        };

        // Unlike the other calls, the location string is sent as-is, labelled application/xml in
        // UTF-8, not serialized to JSON. The caller must pass text that is already in the form the
        // server expects; JSON options do not apply to it. The reply is still read as JSON.
        StringContent content = new(location, System.Text.Encoding.UTF8, "application/xml");
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IAssortmentInstanceLinkablesResponse?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает путь доступа (классификации) асортиментного исполнения полимерно-сеточной модели (ПСМ)
    /// </summary>
    /// <param name="request"> Запрос на получение пути доступа (классификации) асортиментного исполнения полимерно-сеточной модели (ПСМ) </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<List<INamedObject>?> GetPath(IGetPathAssortmentInstanceRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/assortment-instances/get-path"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<List<INamedObject>?>(PolynomJsonOptions.Options, cancellationToken);
    }

}
