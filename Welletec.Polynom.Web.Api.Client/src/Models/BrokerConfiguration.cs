using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Настройки подключения к брокеру сообщений
/// </summary>
public class BrokerConfiguration : AccessControlObject, IBrokerConfiguration
{
    /// <summary>
    /// Хост
    /// </summary>
    public string Host { get; set; } = string.Empty;

    /// <summary>
    /// Порт
    /// </summary>
    public int Port { get; set; }

    /// <summary>
    /// Логин
    /// </summary>
    public string Login { get; set; } = string.Empty;

    /// <summary>
    /// Пароль
    /// </summary>
    public string Password { get; set; } = string.Empty;

    /// <summary>
    /// Имя очереди
    /// </summary>
    public string QueueName { get; set; } = string.Empty;
}
