// Stand-in for the catalogue engine: the settings of a RabbitMQ broker. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations
{
    public interface IRabbitMqConfiguration : IBrokerConfiguration
    {
        bool CheckConnection();

        ISslConfiguration SslConfiguration { get; }

        bool UseSsl { get; set; }

        string VirtualHost { get; set; }
    }
}
