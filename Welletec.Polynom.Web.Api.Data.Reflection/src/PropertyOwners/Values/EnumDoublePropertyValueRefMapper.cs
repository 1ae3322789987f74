/*
 * Turns a wrapper enum-double value into the client model. Map fills the common fields through the
 * shared mapper and converts the selected value with ToEnumDoubleItem.
 * ToEnumDoublePropertyValueRef creates the model, maps it and adds it to the container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class EnumDoublePropertyValueRefMapper
{
    public static void Map(this IEnumDoublePropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);
        
        // The value is converted into the client's enum-double item type rather than copied as it
        // is.
        dest.Value = source.Value.ToEnumDoubleItem();
    }
        
    public static IEnumDoublePropertyValue ToEnumDoublePropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new EnumDoublePropertyValue();
        Map(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
