// Stand-in for the catalogue engine: the space of a session's engine objects. Not the real engine.
namespace Welletec.Polynom.Engine.Core.Entity.ObjectSpace
{
    /// <summary>
    /// The space that holds the engine objects of a session.
    /// </summary>
    public interface IObjectSpace
    {
    }
}
