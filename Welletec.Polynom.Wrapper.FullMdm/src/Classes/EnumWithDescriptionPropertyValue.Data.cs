/*
 * Answers the value data's Value with the item of the wrapped enum-with-description value.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    internal abstract partial class EnumWithDescriptionPropertyValue
    {
        Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Interfaces.IEnumWithDescriptionPropertyValueData.Value => WrapperEnumWithDescriptionPropertyValue.Item;
    }
}
