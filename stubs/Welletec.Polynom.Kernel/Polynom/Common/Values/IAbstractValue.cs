// Stand-in for the catalogue engine: a property value of the engine. Not the real engine.
namespace Welletec.Polynom.Common.Values
{
    /// <summary>
    /// A property value.
    /// </summary>
    public interface IAbstractValue
    {
    }
}
