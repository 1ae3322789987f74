using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Фабрика клиентов для запросов аутентификации.
/// </summary>
public interface ILoginApiClientFactory
{
    /// <summary>
    /// Выполняет <paramref name="action"/> над экземпляром <see cref="LoginApiClient"/>.
    /// </summary>
    /// <param name="action">Обработчик экземпляра <see cref="LoginApiClient"/>.</param>
    /// <typeparam name="T">Тип результата обработчика.</typeparam>
    Task<T> ExecuteAsync<T>(
        Func<LoginApiClient, Task<T>> action);
}
