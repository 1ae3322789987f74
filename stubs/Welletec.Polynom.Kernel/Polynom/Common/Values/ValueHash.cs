// Stand-in for the catalogue engine: the hash of a property value. Not the real engine.
namespace Welletec.Polynom.Common.Values
{
    /// <summary>
    /// The hash a property value is found by.
    /// </summary>
    public readonly record struct ValueHash(long Value);
}
