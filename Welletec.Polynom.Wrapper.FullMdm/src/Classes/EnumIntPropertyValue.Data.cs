/*
 * Exposes the value's item as the Value of its enum-with-description value data.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    internal partial class EnumIntPropertyValue
    {
        Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Interfaces.IEnumWithDescriptionPropertyValueData.Value => Item;
    }
}
