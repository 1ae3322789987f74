namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Клиент для работы API для обращения к группам видов
/// </summary>
public class ViewpointGroupApiClient : IDisposable
{
    private readonly HttpClient _httpClient;

    /// <summary>
    /// This instance takes ownership of the client. Disposing the wrapper disposes the HttpClient
    /// too.
    /// </summary>
    public ViewpointGroupApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose()
    {
        _httpClient?.Dispose();
    }
}
