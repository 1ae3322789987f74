namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Адаптер стандартного <see cref="IHttpClientFactory"/> над делегатом создания
/// <see cref="HttpClient"/> без регистрации DI-сервиса.
/// </summary>
/// <param name="clientFactory">Делегат создания <see cref="HttpClient"/> (например, реализация над одним <see cref="HttpClient"/>).</param>
public sealed class SingleHttpClientFactory(
    Func<HttpClient> clientFactory) : IHttpClientFactory
{
    /// <summary>
    /// Создаёт <see cref="HttpClient"/> по имени конфигурации.
    /// </summary>
    /// <param name="name">Имя конфигурации <see cref="HttpClient"/>; не учитывается.</param>
    /// <returns>Экземпляр <see cref="HttpClient"/>.</returns>
    public HttpClient CreateClient(string name) => clientFactory();
}
