// Stand-in for the catalogue engine: the SSL settings of a broker connection. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations
{
    public interface ISslConfiguration : IModelObject
    {
        string CertificatePassphrase { get; set; }

        string CertificatePath { get; set; }

        bool IgnoreRemoteCertificateChainErrors { get; set; }

        string ServerName { get; set; }
    }
}
