/*
 * Turns a wrapper enum-bool value into the client model. Map fills the common fields through the
 * shared mapper and converts the selected value with ToEnumBoolItem. ToEnumBoolPropertyValueRef
 * creates the model, maps it and adds it to the container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class EnumBoolPropertyValueRefMapper
{
    public static void Map(this IEnumBoolPropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);
        
        // The value is converted into the client's enum-bool item type rather than copied as it
        // is.
        dest.Value = source.Value.ToEnumBoolItem();
    }

    public static IEnumBoolPropertyValue ToEnumBoolPropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new EnumBoolPropertyValue();
        Map(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
