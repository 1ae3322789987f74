// Stand-in for the catalogue engine: options of a boolean comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum BooleanComparisonOptions
    {
        None = 0
    }
}
