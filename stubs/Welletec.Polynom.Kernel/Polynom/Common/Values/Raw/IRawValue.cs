// Stand-in for the catalogue engine: a property value held as raw bytes. Not the real engine.
namespace Welletec.Polynom.Common.Values.Raw
{
    public interface IRawValue : IAbstractValue
    {
        /// <summary> The number of bytes. </summary>
        int Size { get; }
    }
}
