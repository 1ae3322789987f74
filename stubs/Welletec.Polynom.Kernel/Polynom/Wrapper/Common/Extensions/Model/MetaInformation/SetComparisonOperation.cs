// Stand-in for the catalogue engine: the operations of a set comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public enum SetComparisonOperation
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        Contains = 3,
        NotContains = 4,
        IsContained = 5,
        IsNotContained = 6,
        NullValue = 256,
        AnyValue = 257
    }
}
