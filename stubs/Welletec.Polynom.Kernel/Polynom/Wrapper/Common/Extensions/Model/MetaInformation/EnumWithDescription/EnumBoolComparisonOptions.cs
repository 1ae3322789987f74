// Stand-in for the catalogue engine: options of a comparison of boolean enumerations with descriptions. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    [Flags]
    public enum EnumBoolComparisonOptions
    {
        None = 0
    }
}
