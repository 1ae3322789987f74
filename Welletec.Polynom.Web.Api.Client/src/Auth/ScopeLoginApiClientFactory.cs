using Welletec.Polynom.Web.Api.Client.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Фабрика клиентов для запросов аутентификации на основе временного DI-контейнера.
/// </summary>
/// <param name="scopeFactory">Фабрика временных DI-контейнеров.</param>
public sealed class ScopeLoginApiClientFactory(
    IServiceScopeFactory scopeFactory) : ILoginApiClientFactory
{
    /// <inheritdoc cref="ILoginApiClientFactory.ExecuteAsync{T}(Func{Services.LoginApiClient, Task{T}})"/>
    public async Task<T> ExecuteAsync<T>(
        Func<LoginApiClient, Task<T>> action)
    {
        // Each call gets its own scope, so scoped dependencies of LoginApiClient live only for
        // this one request.
        using var scope = scopeFactory.CreateScope();

        var client = scope.ServiceProvider.GetRequiredService<LoginApiClient>();

        // Awaited so the scope is disposed only after the action completes.
        return await action(client);
    }
}
