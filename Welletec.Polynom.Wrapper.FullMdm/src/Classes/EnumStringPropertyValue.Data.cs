/*
 * Gives a string enumeration value its value data, bytes and item. It takes the item and the bytes
 * from the wrapped value and rebuilds data from its own proxy, hash and signature.
 */
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// The value data of the value: it carries the value's own proxy, hash and signature.
    /// </summary>
    internal partial class EnumStringPropertyValue : Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionValue
    {
        public override IPropertyValueData ToValueData()
        {
            return Registry.Factory.CreatePropertyValueData(Proxy, true, Hash, Signature);
        }

        public Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Item => WrapperEnumStringPropertyValue.Item;

        public override byte[] ToBytes()
        {
            return WrapperEnumStringPropertyValue.ToBytes();
        }

        /// <summary>
        /// The shared item is cast to the string item type, so a wrapped item of another kind
        /// throws InvalidCastException.
        /// </summary>
        Welletec.Polynom.Common.Values.EnumWithDescription.String.IEnumStringItem IEnumStringPropertyValueData.Value => (Welletec.Polynom.Common.Values.EnumWithDescription.String.IEnumStringItem)Item;

        Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem IEnumWithDescriptionPropertyValueData.Value => Item;
    }
}
