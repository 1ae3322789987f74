// Stand-in for the catalogue engine: a role. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IRole
    {
    }
}
