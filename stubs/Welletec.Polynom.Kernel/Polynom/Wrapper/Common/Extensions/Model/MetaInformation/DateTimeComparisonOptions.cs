// Stand-in for the catalogue engine: options of a date comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum DateTimeComparisonOptions
    {
        None = 0
    }
}
