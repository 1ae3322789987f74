// Stand-in for the catalogue engine: the options of a user. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IUserOptions
    {
    }
}
