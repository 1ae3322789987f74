// Stand-in for the catalogue engine: options of a binary comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum BinaryComparisonOptions
    {
        None = 0
    }
}
