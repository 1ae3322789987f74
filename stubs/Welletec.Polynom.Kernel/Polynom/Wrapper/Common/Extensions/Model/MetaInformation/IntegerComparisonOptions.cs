// Stand-in for the catalogue engine: options of an integer comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum IntegerComparisonOptions
    {
        None = 0
    }
}
