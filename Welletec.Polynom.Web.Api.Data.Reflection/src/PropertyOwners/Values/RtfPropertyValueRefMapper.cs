/*
 * Converts a wrapper RTF property value into the client model and adds it to the container's
 * Values. The shared fields come from the base value mapper; the stored Value is the result of
 * ToPlainText on the source, not the source text copied as-is.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class RtfPropertyValueRefMapper
{
    public static void Map(
        this IRtfPropertyValue dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns early and leaves dest unchanged.
        if (source is null) return;

        // Map base properties
        PropertyValueRefMapper.Map(dest, source, container);

        // Map RtfPropertyValue-specific properties with type conversions
        dest.Value = source.ToPlainText();
    }

    public static IRtfPropertyValue ToRtfPropertyValueRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns null and registers nothing.
        if (source is null) return null;

        var dest = new RtfPropertyValue();
        dest.Map(source, container);
        // Added after Map, so Values holds the already converted text.
        container.Values.Add(dest);
        return dest;
    }
}
