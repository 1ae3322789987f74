// Stand-in for the catalogue engine: options of an image comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum ImageComparisonOptions
    {
        None = 0
    }
}
