// Stand-in for the catalogue engine: a user. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IUser
    {
    }
}
