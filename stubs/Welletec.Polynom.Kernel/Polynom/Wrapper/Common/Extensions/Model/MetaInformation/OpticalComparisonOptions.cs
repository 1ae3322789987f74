// Stand-in for the catalogue engine: options of an optical comparison. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    [Flags]
    public enum OpticalComparisonOptions
    {
        None = 0,
        IgnoreAmbient = 1,
        IgnoreDiffuse = 2,
        IgnoreSpecular = 4,
        IgnoreShininess = 8,
        IgnoreTransparency = 16,
        IgnoreEmission = 32
    }
}
