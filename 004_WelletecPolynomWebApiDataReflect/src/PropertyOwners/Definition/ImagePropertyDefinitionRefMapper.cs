using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Definition;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Models.Properties.Definition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class ImagePropertyDefinitionRefMapper
{
    /// <summary>
    /// A null source leaves dest untouched. Only the fields handled by the shared
    /// PropertyDefinitionRefMapper are copied; image definitions carry nothing extra here.
    /// </summary>
    public static void Map(
        this IImagePropertyDefinition dest,
        Welletec.Polynom.Api.IImagePropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IImagePropertyDefinition ToImagePropertyDefinitionRef(
        this Welletec.Polynom.Api.IImagePropertyDefinition source, IPropertyValueContainer container)
    {
        // Null in gives null out, and nothing is added to the container.
        if (source is null) { return null; }
        var destination = new ImagePropertyDefinition();

        Map(destination, source, container);
        // Registration happens after Map, so the container only ever sees a fully populated
        // definition. Each call adds a new instance, so converting the same source twice registers
        // two entries.
        container.Definitions.Add(destination);

        return destination;
    }
}
