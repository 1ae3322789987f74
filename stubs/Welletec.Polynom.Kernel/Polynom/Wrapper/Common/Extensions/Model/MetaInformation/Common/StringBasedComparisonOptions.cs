// Stand-in for the catalogue engine: options of a text comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    [Flags]
    public enum StringBasedComparisonOptions
    {
        None = 0,
        CaseSensitive = 1
    }
}
