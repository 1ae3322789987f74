/*
 * Turns a wrapper color value into the client model. MapRef fills the common fields and copies the
 * color channel by channel. ToColorPropertyValueRef creates the model, maps it and adds it to the
 * container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class ColorPropertyValueRefMapper
{
    public static void MapRef(this IColorPropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IColorPropertyValue source, IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);
        
        // The four channels are copied into a new ColorValue, so the client model does not hold
        // the source's color object.
        dest.Value = new ColorValue
        {
            A = source.Color.A,
            R = source.Color.R,
            G = source.Color.G,
            B = source.Color.B
        };
    }
    
    public static IColorPropertyValue ToColorPropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IColorPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new ColorPropertyValue();
        MapRef(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
