/*
 * Fills a client RabbitMQ configuration from its wrapper counterpart. BrokerConfigurationMapper
 * supplies the shared broker fields and write access, and SslConfigurationMapper converts the
 * nested SSL block. UseSsl and the virtual host are then copied directly. ToRabbitMqConfiguration
 * creates and fills a new RabbitMqConfiguration.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IRabbitMqConfiguration = Welletec.Polynom.Web.Api.Client.Interfaces.IRabbitMqConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;

public static class RabbitMqConfigurationMapper
{
    public static void Map(this IRabbitMqConfiguration dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRabbitMqConfiguration source)
    {
        if (source is null)
        {
            return;
        }

        // Identity fields are mapped again inside the broker Map call that follows.
        IdentifiableObjectMapper.Map(dest, source);
        // The cast selects BrokerConfigurationMapper.Map. Without it, the call would bind back to
        // this method.
        dest.Map((Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBrokerConfiguration) source);
        // ToSslConfiguration is an extension method, so a null SslConfiguration reaches
        // SslConfigurationMapper.Map, returns early there, and yields an empty SslConfiguration
        // rather than null.
        dest.SslConfiguration = source.SslConfiguration.ToSslConfiguration();
        dest.UseSsl = source.UseSsl;
        dest.VirtualHost = source.VirtualHost;
    }

    public static IRabbitMqConfiguration ToRabbitMqConfiguration(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRabbitMqConfiguration source)
    {
        RabbitMqConfiguration rabbitMqConfiguration = new();
        rabbitMqConfiguration.Map(source);
        return rabbitMqConfiguration;
    }
}
