/*
 * Copies wrapper SSL settings onto the client model: identity, write access, certificate
 * passphrase and path, server name, and the flag for ignoring remote certificate chain errors.
 * ToSslConfiguration creates and fills a new SslConfiguration, and RabbitMqConfigurationMapper
 * uses it for its nested SSL block.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using ISslConfiguration = Welletec.Polynom.Web.Api.Client.Interfaces.ISslConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;

public static class SslConfigurationMapper
{
    public static void Map(this ISslConfiguration dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISslConfiguration source)
    {
        // Through ToSslConfiguration, this early return means a null source still produces a
        // non-null but unfilled SslConfiguration.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.CertificatePassphrase = source.CertificatePassphrase;
        dest.CertificatePath = source.CertificatePath;
        dest.ServerName = source.ServerName;
        // The chain-error flag is copied as it is, so the client model reports the same setting as
        // the wrapper.
        dest.IgnoreRemoteCertificateChainErrors = source.IgnoreRemoteCertificateChainErrors;
    }

    public static ISslConfiguration ToSslConfiguration(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISslConfiguration source)
    {
        SslConfiguration sslConfiguration = new();
        sslConfiguration.Map(source);
        return sslConfiguration;
    }
}
