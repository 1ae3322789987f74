// Stand-in for the catalogue engine: the settings of signing in through an outside service. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations
{
    public interface IExternalAuthorization : IModelObject
    {
        IBrokerConfiguration BrokerConfiguration { get; }

        DateTime LastTimestamp { get; }

        bool SyncProcessState { get; }

        string Url { get; set; }

        bool Usage { get; set; }
    }
}
