/*
 * Turns a wrapper date-time value into the client model. Map fills the common fields and wraps the
 * date together with its UseTime flag. ToDateTimePropertyValueRef creates the model, maps it and
 * adds it to the container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class DateTimePropertyValueRefMapper
{
    public static void Map(this IDateTimePropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IDateTimePropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return;

        PropertyValueRefMapper.Map(dest, source, container);
        
        // UseTime is copied next to the date so that the client gets the same flag as the source.
        dest.Value = new DateTimeValue
        {
            Value = source.Value,
            UseTime = source.UseTime
        };
    }

    public static IDateTimePropertyValue ToDateTimePropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IDateTimePropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new DateTimePropertyValue();
        Map(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
