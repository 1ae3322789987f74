// Stand-in for the catalogue engine: an item of an enumeration of double values with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription.Double
{
    /// <summary>
    /// An item of an enumeration of double values with descriptions.
    /// </summary>
    public interface IEnumDoubleItem : IEnumWithDescriptionItem
    {
        double Value { get; }
    }
}
