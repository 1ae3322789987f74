/*
 * Converts an optic property definition into the client model by copying only the shared
 * definition fields, then registers each new model in the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class OpticPropertyDefinitionRefMapper
{
    public static void Map(
        this IOpticPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IOpticPropertyDefinition ToOpticPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyDefinition source, IPropertyValueContainer container)
    {
        // A null source returns null without adding anything to the container.
        if (source is null) { return null; }
        var destination = new OpticPropertyDefinition();

        Map(destination, source, container);
        // Registered only after mapping; one new entry per call.
        container.Definitions.Add(destination);

        return destination;
    }
}
