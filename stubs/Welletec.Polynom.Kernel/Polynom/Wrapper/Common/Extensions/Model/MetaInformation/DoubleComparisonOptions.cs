// Stand-in for the catalogue engine: options of a number comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum DoubleComparisonOptions
    {
        None = 0
    }
}
