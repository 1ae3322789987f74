// Stand-in for the catalogue engine: options of a set comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum SetComparisonOptions
    {
        None = 0,
        CaseSensitive = 1,
        PartialEntry = 2
    }
}
