// Stand-in for the catalogue engine: options of a comparison of text enumerations with descriptions. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    [Flags]
    public enum EnumStringComparisonOptions
    {
        None = 0
    }
}
