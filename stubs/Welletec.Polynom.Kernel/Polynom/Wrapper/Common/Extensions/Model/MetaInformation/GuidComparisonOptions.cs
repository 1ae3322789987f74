// Stand-in for the catalogue engine: options of a guid comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum GuidComparisonOptions
    {
        None = 0
    }
}
