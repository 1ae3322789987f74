/*
 * Converts a string property definition into the client model using only the shared definition
 * mapping, and registers each newly created model in the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class StringPropertyDefinitionRefMapper
{
    public static void Map(
        this IStringPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IStringPropertyDefinition ToStringPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyDefinition source, IPropertyValueContainer container)
    {
        // Null source gives null and nothing is registered.
        if (source is null) { return null; }
        var destination = new StringPropertyDefinition();

        Map(destination, source, container);
        // Added once Map is done; calling again adds a second entry.
        container.Definitions.Add(destination);

        return destination;
    }
}
