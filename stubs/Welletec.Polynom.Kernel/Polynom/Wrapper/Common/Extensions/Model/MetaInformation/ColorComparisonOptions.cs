// Stand-in for the catalogue engine: options of a colour comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum ColorComparisonOptions
    {
        None = 0
    }
}
