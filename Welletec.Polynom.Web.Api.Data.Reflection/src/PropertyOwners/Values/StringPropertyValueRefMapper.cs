/*
 * Converts a wrapper string property value into the client model and adds it to the container's
 * Values. PropertyValueRefMapper fills the shared fields with the container, and the string Value
 * is then copied as-is.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class StringPropertyValueRefMapper
{
    public static void Map(
        this IStringPropertyValue dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns before any field is set, so dest keeps its previous Value.
        if (source is null) return;

        // Map base properties
        PropertyValueRefMapper.Map(dest, source, container);

        // Map StringPropertyValue-specific properties with type conversions
        dest.Value = source.Value;
    }

    public static IStringPropertyValue ToStringPropertyValueRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns null and leaves Values unchanged.
        if (source is null) return null;

        var dest = new StringPropertyValue();
        dest.Map(source, container);
        // Adding after Map keeps partly filled values out of Values; callers need not add the
        // result again.
        container.Values.Add(dest);
        return dest;
    }
}
