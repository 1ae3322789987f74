/*
 * Converts a wrapper image property value into the client model and adds it to the container's
 * Values. The base value mapper runs first with the container, then the image fields are set.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class ImagePropertyValueRefMapper
{
    public static void Map(
        this IImagePropertyValue dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source skips both the base and the image-specific mapping.
        if (source is null) return;

        // Map base properties
        PropertyValueRefMapper.Map(dest, source, container);

        // Map ImagePropertyValue-specific properties with type conversions
        dest.Body = source.Value;
        // The source's Value goes into Body, and the string Value field holds the source Id as
        // text instead.
        dest.Value = source.Id.ToString();
    }

    public static IImagePropertyValue ToImagePropertyValueRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns null and adds nothing to Values.
        if (source is null) return null;

        var dest = new ImagePropertyValue();
        dest.Map(source, container);
        // The value is added after it is filled, so callers need not add it again.
        container.Values.Add(dest);
        return dest;
    }
}
