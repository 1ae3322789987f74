// Stand-in for the catalogue engine: a stored object. Not the real engine.
namespace Welletec.Polynom.Engine.Core.Interfaces;

public interface ICoreObject
{
    /// <summary> Deletes the object from its object manager. </summary>
    void PrivateDelete();
}
