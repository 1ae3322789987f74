// Stand-in for the catalogue engine: the options of an enum int comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    [Flags]
    public enum EnumIntComparisonOptions
    {
        None = 0
    }
}
