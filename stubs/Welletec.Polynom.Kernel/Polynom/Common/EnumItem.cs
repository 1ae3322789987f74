// Stand-in for the catalogue engine: an item of an enumeration property. Not the real engine.
namespace Welletec.Polynom.Common
{
    /// <summary>
    /// An item of an enumeration property or of a set property.
    /// </summary>
    public class EnumItem
    {
        public EnumItem(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
