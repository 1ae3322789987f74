// Stand-in for the catalogue engine: the settings of a message broker. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations
{
    public interface IBrokerConfiguration : IModelObject
    {
        string Host { get; set; }

        string Login { get; set; }

        string Password { get; set; }

        int Port { get; set; }

        string QueueName { get; set; }
    }
}
