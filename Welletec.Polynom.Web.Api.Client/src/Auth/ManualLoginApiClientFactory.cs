using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Фабрика клиентов для запросов аутентификации на основе <see cref="HttpClient"/>.
/// </summary>
/// <param name="clientFactory">Делегат создания клиентов. Каждый вызов должен создавать новый экземпляр.</param>
public sealed class ManualLoginApiClientFactory(
    Func<LoginApiClient> clientFactory) : ILoginApiClientFactory
{
    /// <inheritdoc cref="ILoginApiClientFactory.ExecuteAsync{T}(Func{Services.LoginApiClient, Task{T}})"/>
    public async Task<T> ExecuteAsync<T>(
        Func<LoginApiClient, Task<T>> action)
    {
        // A fresh client per call is disposed when the action's task completes, so the action must
        // not keep the client.
        using var client = clientFactory();

        // Awaited rather than returned so the client is not disposed before the request finishes.
        return await action(client);
    }
}
