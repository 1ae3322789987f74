// Stand-in for the catalogue engine: the SSL configuration of a broker connection. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations
{
    public interface ISslConfiguration
    {
    }
}
