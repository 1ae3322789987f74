// Stand-in for the catalogue engine: a value of an enumeration of int values with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription.Int
{
    /// <summary>
    /// A value that is an item of an enumeration of int values with descriptions.
    /// </summary>
    public interface IEnumIntValue : IEnumWithDescriptionValue
    {
    }
}
