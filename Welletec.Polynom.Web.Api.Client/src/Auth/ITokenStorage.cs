namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Хранилище токенов аутентификации.
/// </summary>
public interface ITokenStorage
{
    /// <summary>
    /// Возвращает текущий набор токенов.
    /// </summary>
    AuthTokens Get();

    /// <summary>
    /// Сохраняет новый набор токенов.
    /// </summary>
    void Set(AuthTokens tokens);

    /// <summary>
    /// Очищает хранилище токенов.
    /// </summary>
    void Clear();

    /// <summary>
    /// Признак наличия действительного access token.
    /// </summary>
    bool IsAccessTokenValid { get; }
}
