/*
 * Converts a wrapper-side set property definition into the API client model. Map copies the shared
 * definition fields through PropertyDefinitionRefMapper and rebuilds Items as
 * SetPropertyDefinitionItem entries in source order. ToSetPropertyDefinitionRef creates the model,
 * maps it and then registers it in the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class SetPropertyDefinitionRefMapper
{
    public static void Map(
        this ISetPropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        PropertyDefinitionRefMapper.Map(dest, source, container);
        // Replaced, not merged, so re-mapping a destination leaves only this source's items.
        dest.Items = [];

        foreach (var sourceItem in source.Items)
        {
            // Only Id (as its string form), Value and Position are set here. The item's own Map
            // call that follows adds whatever else it copies, overriding these if it sets them
            // too.
            var item = new SetPropertyDefinitionItem
            {
                Id = sourceItem.Id.ToString(),
                Value = sourceItem.Value,
                Position = sourceItem.Position,
            };
            item.Map(sourceItem);
            dest.Items.Add(item);
        }
    }

    public static ISetPropertyDefinition ToSetPropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinition source, IPropertyValueContainer container)
    {
        if (source is null) { return null; }
        var destination = new SetPropertyDefinition();

        Map(destination, source, container);
        // Registered after mapping, once per call.
        container.Definitions.Add(destination);

        return destination;
    }
}
