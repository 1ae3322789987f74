/*
 * Converts a wrapper integer property value into the client model and adds it to the container's
 * Values. The shared value fields are set first by PropertyValueRefMapper; the integer Value is
 * then copied unchanged.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class IntegerPropertyValueRefMapper
{
    public static void Map(
        this IIntegerPropertyValue dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns early, so dest keeps its previous Value.
        if (source is null) return;

        // Map base properties
        PropertyValueRefMapper.Map(dest, source, container);

        // Map IntegerPropertyValue-specific properties with type conversions
        dest.Value = source.Value;
    }

    public static IIntegerPropertyValue ToIntegerPropertyValueRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns null and leaves Values unchanged.
        if (source is null) return null;

        var dest = new IntegerPropertyValue();
        dest.Map(source, container);
        // Registration happens after mapping, so Values only receives a filled object.
        container.Values.Add(dest);
        return dest;
    }
}
