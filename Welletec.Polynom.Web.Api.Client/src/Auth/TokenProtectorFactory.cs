using Microsoft.AspNetCore.DataProtection;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Фабрика защиты токенов с хранением ключей в каталоге файловой системы.
/// </summary>
public static class TokenProtectorFactory
{
    /// <summary>
    /// Создаёт <see cref="ITokenProtector"/> с каталогом ключей в файловой системе.
    /// </summary>
    /// <param name="keysDirectory">Каталог ключей Data Protection.</param>
    /// <param name="applicationName">
    /// Имя приложения; не должно меняться между версиями клиента,
    /// иначе локальный кэш токенов станет недоступен.
    /// </param>
    public static ITokenProtector CreateDataProtection(
        string keysDirectory,
        string applicationName = PolynomApiClientOptions.DefaultClientName)
    {
        // Keys persist in the given directory, so tokens survive restarts only while that
        // directory and the application name stay the same.
        var provider = DataProtectionProvider.Create(
            new DirectoryInfo(keysDirectory),
            builder => builder.SetApplicationName(applicationName));

        return new DataProtectionTokenProtector(provider);
    }
}
