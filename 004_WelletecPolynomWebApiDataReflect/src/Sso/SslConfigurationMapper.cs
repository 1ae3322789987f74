#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Sso;
using Welletec.Polynom.Web.Api.Data.Models.Sso;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using ISslConfiguration = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Sso.ISslConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;

public static class SslConfigurationMapper
{
    /// <summary>
    /// A null source leaves dest unchanged; ToSslConfiguration then returns a default model, which
    /// the RabbitMQ mapper relies on.
    /// </summary>
    public static void Map(this ISslConfiguration dest, Welletec.Polynom.Api.ISslConfiguration source)
    {
        if (source is null)
        {
            return;
        }

        // Identity and write access come from the shared base mappers before the SSL-specific
        // fields.
        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveWriteAccess) source);
        dest.CertificatePassphrase = source.CertificatePassphrase;
        dest.CertificatePath = source.CertificatePath;
        dest.ServerName = source.ServerName;
        dest.IgnoreRemoteCertificateChainErrors = source.IgnoreRemoteCertificateChainErrors;
    }

    public static ISslConfiguration ToSslConfiguration(this Welletec.Polynom.Api.ISslConfiguration source)
    {
        SslConfiguration sslConfiguration = new();
        sslConfiguration.Map(source);
        return sslConfiguration;
    }
}
