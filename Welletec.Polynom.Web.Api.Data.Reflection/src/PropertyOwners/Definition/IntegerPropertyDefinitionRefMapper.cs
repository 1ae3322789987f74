/*
 * Converts an integer property definition into the client model using only the shared definition
 * mapping, and registers every newly created model in the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class IntegerPropertyDefinitionRefMapper
{
    public static void Map(
        this IIntegerPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IIntegerPropertyDefinition ToIntegerPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyDefinition source, IPropertyValueContainer container)
    {
        // Null in, null out, with the container left unchanged.
        if (source is null) { return null; }
        var destination = new IntegerPropertyDefinition();

        Map(destination, source, container);
        // Added after Map finishes, and again on every call, so the same source converted twice is
        // registered twice.
        container.Definitions.Add(destination);

        return destination;
    }
}
