// Stand-in for the catalogue engine: the kind of a double property value. Not the real engine.
namespace Welletec.Polynom.Common.Values.Double
{
    /// <summary>
    /// Kind of a double property value.
    /// </summary>
    public enum DoubleValueKind
    {
        Simple,
        Range,
        Tolerance,
        NumberInRange,
    }
}
