/*
 * Builds the client binary value model from a wrapper binary value and adds it to the container.
 * Only the common fields and the definition reference are filled, because no binary-specific field
 * is set here.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class BinaryPropertyValueRefMapper
{
    public static void Map(this IBinaryPropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IBinaryPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is not {})
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);
    }

    public static IBinaryPropertyValue ToBinaryPropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IBinaryPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new BinaryPropertyValue();
        Map(propertyValue, source, container);

        // The model is added after Map has run, so the container receives it already filled.
        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
