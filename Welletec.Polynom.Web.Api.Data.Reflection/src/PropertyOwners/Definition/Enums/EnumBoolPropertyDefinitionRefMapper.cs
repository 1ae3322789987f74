/*
 * Converts a wrapper-side enum-bool property definition into the API client model. Map copies the
 * shared definition fields through PropertyDefinitionRefMapper, then rebuilds Items with one
 * EnumBoolItem per source item, keeping source order. ToEnumBoolPropertyDefinitionRef creates a
 * fresh model, fills it through Map and then adds it to the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition.Enums;

public static class EnumBoolPropertyDefinitionRefMapper
{
    public static void Map(
        this IEnumBoolPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition source, IPropertyValueContainer container)
    {
        // A null source leaves dest exactly as it was, including its existing Items.
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
        // Items is replaced, not appended to, so mapping onto an already filled destination ends
        // with only this source's items.
        dest.Items = [];

        foreach (var sourceItem in source.Items)
        {
            var item = new EnumBoolItem
            {
                Id = sourceItem.Id.ToString(),
                Value = sourceItem.Value,
                Description = sourceItem.Description,
                Position = sourceItem.Position,
            };
            // Runs after the initializer, so any field this call also sets overrides the value
            // copied just above.
            item.Map(sourceItem);
            dest.Items.Add(item);
        }
    }

    public static IEnumBoolPropertyDefinition ToEnumBoolPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return null; }
        var destination = new EnumBoolPropertyDefinition();

        Map(destination, source, container);
        container.Definitions.Add(destination);

        return destination;
    }
}
