// Stand-in for the catalogue engine: the operations of a string based comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public enum StringBasedComparisonOperation
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        Contains = 3,
        NotContains = 4,
        IsContained = 5,
        IsNotContained = 6,
        StartsWith = 7,
        EndsWith = 8,
        Match = 9,
        Iso13399 = 13399,
        NullValue = 256,
        AnyValue = 257
    }
}
