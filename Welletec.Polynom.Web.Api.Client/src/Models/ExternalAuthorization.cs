using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Внешняя авторизация
/// </summary>
public class ExternalAuthorization : AccessControlObject, IExternalAuthorization
{
    /// <summary>
    /// Адрес
    /// </summary>
    public string Url { get; set; } = string.Empty;

    /// <summary>
    /// Используется ли
    /// </summary>
    public bool Usage { get; set; }

    /// <summary>
    /// Время последней синхронизации
    /// </summary>
    public DateTime LastTimestamp { get; set; }

    /// <summary>
    /// Идёт ли синхронизация
    /// </summary>
    public bool SyncProcessState { get; set; }
}
