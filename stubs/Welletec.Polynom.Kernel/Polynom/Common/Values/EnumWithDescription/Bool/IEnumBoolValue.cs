// Stand-in for the catalogue engine: a value of an enumeration of bool values with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription.Bool
{
    /// <summary>
    /// A value that is an item of an enumeration of bool values with descriptions.
    /// </summary>
    public interface IEnumBoolValue : IEnumWithDescriptionValue
    {
    }
}
