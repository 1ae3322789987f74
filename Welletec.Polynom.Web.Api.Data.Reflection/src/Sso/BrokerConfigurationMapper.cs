/*
 * Copies a wrapper broker configuration onto the client model. Identity and write-access fields go
 * through the shared mappers, and host, port, login, password and queue name are assigned
 * directly. RabbitMqConfigurationMapper reuses this Map for its broker fields, and
 * ToBrokerConfiguration creates and fills a new BrokerConfiguration.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IBrokerConfiguration = Welletec.Polynom.Web.Api.Client.Interfaces.IBrokerConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;

public static class BrokerConfigurationMapper
{
    /// <summary>
    /// Two interfaces share the name IBrokerConfiguration. The alias makes the short name refer to
    /// the client one, so the wrapper source must be written with its full name.
    /// </summary>
    public static void Map(this IBrokerConfiguration dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBrokerConfiguration source)
    {
        // A null source returns early, leaving every field of dest unchanged.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Host = source.Host;
        dest.Port = source.Port;
        dest.Login = source.Login;
        dest.Password = source.Password;
        dest.QueueName = source.QueueName;
    }

    public static IBrokerConfiguration ToBrokerConfiguration(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBrokerConfiguration source)
    {
        BrokerConfiguration brokerConfiguration = new();
        brokerConfiguration.Map(source);
        return brokerConfiguration;
    }
}
