using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Настройки подключения к RabbitMQ
/// </summary>
public class RabbitMqConfiguration : BrokerConfiguration, IRabbitMqConfiguration
{
    /// <summary>
    /// Виртуальный хост
    /// </summary>
    public string VirtualHost { get; set; } = string.Empty;

    /// <summary>
    /// Использовать SSL
    /// </summary>
    public bool UseSsl { get; set; }

    /// <summary>
    /// Настройки SSL
    /// </summary>
    public ISslConfiguration? SslConfiguration { get; set; }
}
