// Stand-in for the catalogue engine: an item of an enumeration of int values with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription.Int
{
    /// <summary>
    /// An item of an enumeration of int values with descriptions.
    /// </summary>
    public interface IEnumIntItem : IEnumWithDescriptionItem
    {
        int Value { get; }
    }
}
