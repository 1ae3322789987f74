/*
 * Converts a wrapper set property value into the client model and adds it to the container's
 * Values. After the shared value fields, the source's Values are copied into a new list, so later
 * changes to the source collection do not show in dest.
 */
using System.Linq;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class SetPropertyValueRefMapper
{
    public static void Map(
        this ISetPropertyValue dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns early. A non-null source whose Values is null makes ToList throw
        // ArgumentNullException.
        if (source is null) return;

        // Map base properties
        PropertyValueRefMapper.Map(dest, source, container);

        // Map SetPropertyValue-specific properties with type conversions
        dest.Value = source.Values.ToList();
    }

    public static ISetPropertyValue ToSetPropertyValueRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyValue source,
        IPropertyValueContainer container)
    {
        // A null source returns null and adds nothing to Values.
        if (source is null) return null;

        var dest = new SetPropertyValue();
        dest.Map(source, container);
        // The value is registered once fully mapped, and the same reference is returned to the
        // caller.
        container.Values.Add(dest);
        return dest;
    }
}
