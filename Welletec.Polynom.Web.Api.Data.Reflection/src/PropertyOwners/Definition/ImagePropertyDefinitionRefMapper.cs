/*
 * Converts an image property definition into the client model by copying just the shared
 * definition fields, then registers each newly built model in the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class ImagePropertyDefinitionRefMapper
{
    public static void Map(
        this IImagePropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IImagePropertyDefinition ToImagePropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyDefinition source, IPropertyValueContainer container)
    {
        // A null source returns null and registers nothing.
        if (source is null) { return null; }
        var destination = new ImagePropertyDefinition();

        Map(destination, source, container);
        // The definition is added only once fully mapped; each call adds another entry.
        container.Definitions.Add(destination);

        return destination;
    }
}
