#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Sso;
using Welletec.Polynom.Web.Api.Data.Models.Sso;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IBrokerConfiguration = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Sso.IBrokerConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;

public static class BrokerConfigurationMapper
{
    /// <summary>
    /// A null source leaves dest untouched, so ToBrokerConfiguration then returns a default
    /// BrokerConfiguration rather than null.
    /// </summary>
    public static void Map(this IBrokerConfiguration dest, Welletec.Polynom.Api.IBrokerConfiguration source)
    {
        if (source is null)
        {
            return;
        }

        // The casts choose which base-interface Map overload runs; the source implements both, so
        // without a cast the call would not pick a single overload.
        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveWriteAccess) source);
        dest.Host = source.Host;
        dest.Port = source.Port;
        dest.Login = source.Login;
        dest.Password = source.Password;
        dest.QueueName = source.QueueName;
    }

    public static IBrokerConfiguration ToBrokerConfiguration(this Welletec.Polynom.Api.IBrokerConfiguration source)
    {
        BrokerConfiguration brokerConfiguration = new();
        brokerConfiguration.Map(source);
        return brokerConfiguration;
    }
}
