namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Обновление токенов аутентификации.
/// </summary>
public interface ITokenRefresher
{
    /// <summary>
    /// Обновляет токены.
    /// </summary>
    /// <returns>
    /// Значение <c>true</c>, если токены были успешно обновлены; иначе <c>false</c>.
    /// </returns>
    Task<bool> RefreshAsync(CancellationToken cancellationToken = default);
}
