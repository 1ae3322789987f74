// Stand-in for the catalogue engine: a reference the engine may let go of. Not the real engine.
namespace Welletec.Polynom.Common.ManagedRef
{
    /// <summary>
    /// A reference to an object that the engine may let go of.
    /// </summary>
    public class SoftReference<T>
    {
    }
}
