/*
 * Converts a wrapper date-time property definition into the client model and adds it to the
 * container's Definitions. Only the shared definition fields are copied, by
 * PropertyDefinitionRefMapper with the same container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class DateTimePropertyDefinitionRefMapper
{
    public static void Map(
        this IDateTimePropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDateTimePropertyDefinition source,
        IPropertyValueContainer container)
    {
        // A null source returns at once, so the base mapper is not run.
        if (source is null) return;

        // Map base properties
        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IDateTimePropertyDefinition ToDateTimePropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDateTimePropertyDefinition source,
        IPropertyValueContainer container)
    {
        // A null source returns null and adds nothing to Definitions.
        if (source is null) return null;

        var dest = new DateTimePropertyDefinition();
        dest.Map(source, container);
        // The filled definition is registered here, so callers should use the returned reference
        // rather than adding it again.
        container.Definitions.Add(dest);
        return dest;
    }
}
