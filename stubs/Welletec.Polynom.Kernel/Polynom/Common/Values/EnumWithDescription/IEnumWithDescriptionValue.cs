// Stand-in for the catalogue engine: a value of an enumeration with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription
{
    /// <summary>
    /// A value that is an item of an enumeration whose items carry descriptions.
    /// </summary>
    public interface IEnumWithDescriptionValue : IAbstractValue
    {
        IEnumWithDescriptionItem Item { get; }
    }
}
