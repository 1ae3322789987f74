// Stand-in for the catalogue engine: an item of an enumeration of string values with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription.String
{
    /// <summary>
    /// An item of an enumeration of string values with descriptions.
    /// </summary>
    public interface IEnumStringItem : IEnumWithDescriptionItem
    {
        string Value { get; }
    }
}
