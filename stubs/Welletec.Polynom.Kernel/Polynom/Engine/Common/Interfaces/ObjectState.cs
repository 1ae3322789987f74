// Stand-in for the catalogue engine: the state of a stored object. Not the real engine.
namespace Welletec.Polynom.Engine.Common.Interfaces;

public enum ObjectState
{
    New = 0,
    Alive = 1,
    Undefined = 2
}
