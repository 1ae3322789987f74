// Stand-in for the catalogue engine: the operations of an enum int comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    public enum EnumIntComparisonOperation
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        NullValue = 256,
        AnyValue = 257
    }
}
