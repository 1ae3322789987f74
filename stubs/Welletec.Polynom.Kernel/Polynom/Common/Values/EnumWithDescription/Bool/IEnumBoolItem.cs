// Stand-in for the catalogue engine: an item of an enumeration of bool values with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription.Bool
{
    /// <summary>
    /// An item of an enumeration of bool values with descriptions.
    /// </summary>
    public interface IEnumBoolItem : IEnumWithDescriptionItem
    {
        bool Value { get; }
    }
}
