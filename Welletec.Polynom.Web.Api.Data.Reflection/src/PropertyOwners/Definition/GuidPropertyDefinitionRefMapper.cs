/*
 * Converts a wrapper GUID property definition into the client model and registers it in the
 * container's Definitions. The GUID kind has no extra fields; PropertyDefinitionRefMapper copies
 * the shared ones with the same container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class GuidPropertyDefinitionRefMapper
{
    public static void Map(
        this IGuidPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyDefinition source,
        IPropertyValueContainer container)
    {
        // A null source leaves dest untouched.
        if (source is null) return;

        // Map base properties
        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IGuidPropertyDefinition ToGuidPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyDefinition source,
        IPropertyValueContainer container)
    {
        // A null source returns null without creating or adding a definition.
        if (source is null) return null;

        var dest = new GuidPropertyDefinition();
        dest.Map(source, container);
        // Registration comes after mapping, so the returned reference and the one in Definitions
        // are the same filled object.
        container.Definitions.Add(dest);
        return dest;
    }
}
