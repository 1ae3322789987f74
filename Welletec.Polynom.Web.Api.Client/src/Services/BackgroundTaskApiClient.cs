using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Net.Http.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// API для работы с фоновыми задачами (например, длительными операциями)
/// </summary>
public class BackgroundTaskApiClient(HttpClient httpClient) : IDisposable
{
    /// <summary>
    /// Owned HttpClient; Dispose below disposes it, so it must not be shared with another live
    /// client.
    /// </summary>
    private readonly HttpClient _httpClient = httpClient;

    /// <inheritdoc />
    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Добавляет право доступа на все ссылочные объекты из списка
    /// </summary>
    /// <param name="request"> Запрос добавления права доступа </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task AddRightForReference(IAddRightRequest request, CancellationToken cancellationToken = default)
    {
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/background-task/add-right-for-reference" }.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        // Fire-and-check call: only the status code is checked, and a non-2xx status throws. The
        // outcome of the rights change is not returned.
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Отменяет выполнения фоновых задач
    /// </summary>
    /// <param name="request"> Запрос на отмену выполнения фоновых задач </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task Cancel(ICancelBackgroundTaskRequest request, CancellationToken cancellationToken = default)
    {
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/background-task/cancel" }.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Возвращает все фоновые задачи (длительные операции)
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<List<BackgroundTaskInfo>?> GetAll(CancellationToken cancellationToken = default)
    {
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/background-task/get-all" }.Uri;
        // An empty JSON object is sent as the body so this parameterless query follows the same
        // POST-with-JSON pattern as the rest.
        var content = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The generic argument is non-nullable here, but a JSON null body still yields null at
        // runtime, which the List<BackgroundTaskInfo>? return type allows.
        return await response.Content.ReadFromJsonAsync<List<BackgroundTaskInfo>>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Удаляет праав доступа на все ссылочные объекты из списка
    /// </summary>
    /// <param name="request"> Запрос на удаление прав доступа </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task RemoveRightForReference(IRemoveRightRequest request, CancellationToken cancellationToken = default)
    {
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/background-task/remove-right-for-reference" }.Uri;
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Позволяет определить момент окончания выполнения фоновых задач
    /// </summary>
    /// <param name="identifier"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task SubscribeOnStructureItem(IdentifierRequest identifier, CancellationToken cancellationToken = default)
    {
        // This is a single POST that returns once the server replies with a 2xx status. Whether it
        // waits for the tasks to finish depends on when the server answers; the HttpClient timeout
        // and cancellationToken bound the wait.
        var url = new UriBuilder(_httpClient.BaseAddress) { Path = "api/v1/background-task/subscribe-on-structure-item" }.Uri;
        // Unlike the other methods, this one takes the concrete IdentifierRequest rather than an
        // interface, so its runtime type, and therefore the JSON shape, is fixed.
        var content = JsonContent.Create(identifier, options: PolynomJsonOptions.Options);

        var response = await _httpClient.PostAsync(url, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }
}
