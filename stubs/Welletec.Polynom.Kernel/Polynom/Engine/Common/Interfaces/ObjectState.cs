// Stand-in for the catalogue engine: the life state of an engine object. Not the real engine.
namespace Welletec.Polynom.Engine.Common.Interfaces
{
    /// <summary>
    /// Life state of an engine object.
    /// </summary>
    public enum ObjectState
    {
    }
}
