// Stand-in for the catalogue engine: an item of an enumeration with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription
{
    /// <summary>
    /// An item of an enumeration whose items carry descriptions.
    /// </summary>
    public interface IEnumWithDescriptionItem
    {
        string Description { get; }
    }
}
