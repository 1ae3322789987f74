/*
 * Converts a wrapper optic property value into the client model and adds it to the container's
 * Values. After the shared value fields, the six lighting components of the source (ambient,
 * diffuse, emission, shininess, specularity, transparency) are gathered into one OpticValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class OpticPropertyValueRefMapper
{
    /// <summary>
    /// A new OpticValue is built on every call, so each mapped dest gets its own object rather than
    /// sharing one.
    /// </summary>
    public static void Map(
        this IOpticPropertyValue dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns before the base mapper or the OpticValue is created.
        if (source is null) return;

        // Map base properties
        PropertyValueRefMapper.Map(dest, source, container);

        // Map OpticPropertyValue-specific properties with type conversions
        dest.Value = new OpticValue
        {
            Ambient = source.Ambient,
            Diffuse = source.Diffuse,
            Emission = source.Emission,
            Shininess = source.Shininess,
            Specularity = source.Specularity,
            Transparency = source.Transparency
        };
    }

    public static IOpticPropertyValue ToOpticPropertyValueRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns null and adds nothing to Values.
        if (source is null) return null;

        var dest = new OpticPropertyValue();
        dest.Map(source, container);
        // The value is added only once fully mapped, and the same reference is returned.
        container.Values.Add(dest);
        return dest;
    }
}
