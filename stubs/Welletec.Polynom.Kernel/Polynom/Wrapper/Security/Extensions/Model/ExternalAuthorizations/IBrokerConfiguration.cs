// Stand-in for the catalogue engine: the configuration of a message broker. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations
{
    public interface IBrokerConfiguration
    {
    }
}
