/*
 * Converts an RTF property definition into the client model using just the shared definition
 * mapping, and registers each newly built model in the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class RtfPropertyDefinitionRefMapper
{
    public static void Map(
        this IRtfPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IRtfPropertyDefinition ToRtfPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyDefinition source, IPropertyValueContainer container)
    {
        // Returns null for a null source, leaving the container untouched.
        if (source is null) { return null; }
        var destination = new RtfPropertyDefinition();

        Map(destination, source, container);
        // Each call adds its own entry, after the definition has been mapped.
        container.Definitions.Add(destination);

        return destination;
    }
}
