// Stand-in for the catalogue engine: a value of an enumeration of double values with descriptions. Not the real engine.
namespace Welletec.Polynom.Common.Values.EnumWithDescription.Double
{
    /// <summary>
    /// A value that is an item of an enumeration of double values with descriptions.
    /// </summary>
    public interface IEnumDoubleValue : IEnumWithDescriptionValue
    {
    }
}
