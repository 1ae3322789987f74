// Stand-in for the catalogue engine: an external authorization. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations
{
    public interface IExternalAuthorization
    {
    }
}
