// Stand-in for the catalogue engine: the families of property kinds that a mixed comparison compares across. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public enum MixedComparisonType
    {
        None = 0,
        Binary = 1,
        BooleanBased = 2,
        Color = 3,
        DateTime = 4,
        TextBased = 5,
        Image = 6,
        Numeric = 7,
        Optical = 8,
        Guid = 9,
        Table = 10
    }
}
