// Stand-in for the catalogue engine: an object that can be in a user's recent list. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent
{
    public interface IAbleToBeRecent
    {
    }
}
