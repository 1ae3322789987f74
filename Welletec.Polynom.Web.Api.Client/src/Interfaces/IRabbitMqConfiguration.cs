using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Настройки подключения к RabbitMQ
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RabbitMqConfiguration))]
public interface IRabbitMqConfiguration : IBrokerConfiguration
{
    /// <summary>
    /// Виртуальный хост
    /// </summary>
    string VirtualHost { get; set; }

    /// <summary>
    /// Использовать SSL
    /// </summary>
    bool UseSsl { get; set; }

    /// <summary>
    /// Настройки SSL
    /// </summary>
    ISslConfiguration? SslConfiguration { get; set; }
}
