/*
 * Converts a wrapper-side plain enum property definition into the API client model. Map copies the
 * shared definition fields through PropertyDefinitionRefMapper, then rebuilds Items as
 * EnumPropertyDefinitionItem entries. ToEnumPropertyDefinitionRef builds, maps and registers the
 * result in the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition.Enums;

public static class EnumPropertyDefinitionRefMapper
{
    public static void Map(
        this IEnumPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
        dest.Items = [];

        foreach (var sourceItem in source.Items)
        {
            // Unlike the typed enum items, only Id, Value and Position are set here; no
            // Description is copied.
            var item = new EnumPropertyDefinitionItem
            {
                Id = sourceItem.Id.ToString(),
                Value = sourceItem.Value,
                Position = sourceItem.Position,
            };
            item.Map(sourceItem);
            dest.Items.Add(item);
        }
    }

    public static IEnumPropertyDefinition ToEnumPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return null; }
        var destination = new EnumPropertyDefinition();

        Map(destination, source, container);
        // Added to the container only after mapping, and once per call, so two conversions of one
        // source give two entries.
        container.Definitions.Add(destination);

        return destination;
    }
}
