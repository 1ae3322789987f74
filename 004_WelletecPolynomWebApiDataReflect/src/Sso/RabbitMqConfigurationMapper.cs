#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Sso;
using Welletec.Polynom.Web.Api.Data.Models.Sso;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IRabbitMqConfiguration = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Sso.IRabbitMqConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;

public static class RabbitMqConfigurationMapper
{
    public static void Map(this IRabbitMqConfiguration dest, Welletec.Polynom.Api.IRabbitMqConfiguration source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        // Reuses the broker mapper for identity, write access, host, port, login, password and
        // queue name, so identity is mapped twice; both passes read the same source.
        dest.Map((Welletec.Polynom.Api.IBrokerConfiguration) source);
        // ToSslConfiguration is an extension method, so a null SslConfiguration reaches its null
        // check and maps to an empty model instead of throwing.
        dest.SslConfiguration = source.SslConfiguration.ToSslConfiguration();
        dest.UseSsl = source.UseSsl;
        dest.VirtualHost = source.VirtualHost;
    }

    public static IRabbitMqConfiguration ToRabbitMqConfiguration(this Welletec.Polynom.Api.IRabbitMqConfiguration source)
    {
        RabbitMqConfiguration rabbitMqConfiguration = new();
        rabbitMqConfiguration.Map(source);
        return rabbitMqConfiguration;
    }
}
