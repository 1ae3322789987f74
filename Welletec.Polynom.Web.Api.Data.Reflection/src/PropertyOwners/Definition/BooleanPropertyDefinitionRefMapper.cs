/*
 * Converts a wrapper boolean property definition into the client model and adds it to the
 * container's Definitions. Every field comes from the shared PropertyDefinitionRefMapper, which
 * also receives the container.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class BooleanPropertyDefinitionRefMapper
{
    public static void Map(
        this IBooleanPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBooleanPropertyDefinition source,
        IPropertyValueContainer container)
    {
        // With a null source nothing is copied and dest keeps its prior values.
        if (source is null) return;

        // Map base properties
        PropertyDefinitionRefMapper.Map(dest, source, container);
    }

    public static IBooleanPropertyDefinition ToBooleanPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBooleanPropertyDefinition source,
        IPropertyValueContainer container)
    {
        // Returns null for a null source without creating a definition or touching Definitions.
        if (source is null) return null;

        var dest = new BooleanPropertyDefinition();
        dest.Map(source, container);
        // Registration follows mapping, so Definitions only receives a filled object and the
        // caller gets the same reference back.
        container.Definitions.Add(dest);
        return dest;
    }
}
