/*
 * Turns a wrapper enum-string value into the client model. Map fills the common fields through the
 * shared mapper and converts the selected value with ToEnumStringItem.
 * ToEnumStringPropertyValueRef creates the model, maps it and adds it to the container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class EnumStringPropertyValueRefMapper
{
    public static void Map(this IEnumStringPropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyValue source, IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);
        
        // The value is converted into the client's enum-string item type rather than copied as it
        // is.
        dest.Value = source.Value.ToEnumStringItem();
    }
        
    public static IEnumStringPropertyValue ToEnumStringPropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new EnumStringPropertyValue();
        Map(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
