/*
 * Turns a wrapper enum value into the client model. Map fills the common fields through the shared
 * mapper and copies the value directly, without any item conversion. ToEnumPropertyValueRef
 * creates the model, maps it and adds it to the container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class EnumPropertyValueRefMapper
{
    public static void Map(this IEnumPropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyValue source, IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);

        dest.Value = source.Value;
    }
        
    public static IEnumPropertyValue ToEnumPropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns before any model is made, so the container gains nothing.
        if (source is null)
            return null;
        
        var propertyValue = new EnumPropertyValue();
        Map(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
