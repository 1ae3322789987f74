// Stand-in for the catalogue engine: options of an enumeration comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum EnumComparisonOptions
    {
        None = 0
    }
}
