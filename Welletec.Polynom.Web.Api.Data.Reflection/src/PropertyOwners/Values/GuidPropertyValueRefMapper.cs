/*
 * Turns a wrapper GUID value into the client model. Map fills the common fields and stores the
 * value as text. ToGuidPropertyValueRef creates the model, maps it and adds it to the container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class GuidPropertyValueRefMapper
{
    public static void Map(this IGuidPropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyValue source, IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);

        // The client model holds this value as a string, so it is turned into text with ToString.
        dest.Value = source.Value.ToString();
    }

    public static IGuidPropertyValue ToGuidPropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new GuidPropertyValue();
        Map(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
