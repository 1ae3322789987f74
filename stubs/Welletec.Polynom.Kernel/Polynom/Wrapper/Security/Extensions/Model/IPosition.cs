// Stand-in for the catalogue engine: a position in a department. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IPosition
    {
    }
}
