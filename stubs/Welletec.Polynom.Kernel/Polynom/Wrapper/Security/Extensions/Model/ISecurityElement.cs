// Stand-in for the catalogue engine: an element of the security model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityElement
    {
    }
}
