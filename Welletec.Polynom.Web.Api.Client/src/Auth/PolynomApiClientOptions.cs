namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Параметры клиента Polynom Web Api.
/// </summary>
public sealed class PolynomApiClientOptions
{
    /// <summary>
    /// Имя конфигурации <see cref="HttpClient"/> по умолчанию.
    /// </summary>
    public const string DefaultClientName = "PolynomApiClient";

    /// <summary>
    /// Имя конфигурации <see cref="HttpClient"/> (для IHttpClientFactory).
    /// </summary>
    public string ClientName { get; set; } = DefaultClientName;

    /// <summary>
    /// Базовый адрес Web Api (без обязательного завершающего "/").
    /// </summary>
    public Uri? BaseAddress { get; set; }

    /// <summary>
    /// Адрес Web Api системы SSO (без обязательного завершающего "/").
    /// Используется для выхода из SSO.
    /// Если не указан, выход из SSO не выполняется.
    /// </summary>
    public string? SsoUrl { get; set; }

    /// <summary>
    /// Период, за который до истечения access token выполнять обновление.
    /// Значение по умолчанию 2 минуты.
    /// </summary>
    public TimeSpan RefreshTokenBeforeExpiry { get; set; } = TimeSpan.FromMinutes(2);

    /// <summary>
    /// Включить автоматическое обновление access token по таймеру.
    /// Значение по умолчанию <c>true</c>.
    /// </summary>
    public bool AutoRefreshToken { get; set; } = true;

    /// <summary>
    /// Включить однократное обновление токена и повтор запроса при ответе 401 (Unauthorized).
    /// Значение по умолчанию <c>true</c>.
    /// </summary>
    public bool RefreshOnUnauthorized { get; set; } = true;

    /// <summary>
    /// Допустимо ли сохранение токенов в файле.
    /// </summary>
    public bool PersistTokens { get; set; }

    /// <summary>
    /// Каталог файла хранения токенов аутентификации. Учитывается при
    /// <see cref="PersistTokens"/> равном <c>true</c>.
    /// </summary>
    public string? TokenStoragePath { get; set; }

    /// <summary>
    /// Защищать токены аутентификации в памяти (Data Protection API).
    /// </summary>
    public bool ProtectTokensInMemory { get; set; } = true;
}
