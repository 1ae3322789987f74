using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Настройки подключения к брокеру сообщений
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(BrokerConfiguration))]
public interface IBrokerConfiguration : IAccessControlObject
{
    /// <summary>
    /// Хост
    /// </summary>
    string Host { get; set; }

    /// <summary>
    /// Порт
    /// </summary>
    int Port { get; set; }

    /// <summary>
    /// Логин
    /// </summary>
    string Login { get; set; }

    /// <summary>
    /// Пароль
    /// </summary>
    string Password { get; set; }

    /// <summary>
    /// Имя очереди
    /// </summary>
    string QueueName { get; set; }
}
