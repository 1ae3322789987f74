// Stand-in for the catalogue engine: the security manager. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityManager
    {
    }
}
