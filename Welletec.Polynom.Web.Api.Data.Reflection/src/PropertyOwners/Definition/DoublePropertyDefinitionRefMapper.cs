/*
 * Converts a wrapper double property definition into the client model, copies the shared
 * definition fields and links its measure entity. The entity is converted into the same container,
 * which is passed on as the measure-entity container, so its units land in MeasureUnits and the
 * entity in MeasureEntities.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;

public static class DoublePropertyDefinitionRefMapper
{
    /// <summary>
    /// Unlike the other definition mappers, the shared fields come from PropertyDefinitionMapper,
    /// which takes no container; the container is used only for the measure entity.
    /// </summary>
    public static void Map(
        this IDoublePropertyDefinition dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition source,
        IPropertyValueContainer container)
    {
        // A null source returns before the measure entity is converted, so MeasureEntities and
        // MeasureUnits stay unchanged.
        if (source is null) return;

        // Map base properties
        PropertyDefinitionMapper.Map(dest, source);

        // Map DoublePropertyDefinition-specific properties with type conversions
        dest.MeasureEntity = source.MeasureEntity.ToMeasureEntityRef(container);
    }

    public static IDoublePropertyDefinition ToDoublePropertyDefinitionRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition source,
        IPropertyValueContainer container)
    {
        // A null source returns null and registers nothing.
        if (source is null) return null;

        var dest = new DoublePropertyDefinition();
        dest.Map(source, container);
        // The definition is added after Map, so its measure entity and units reach the container
        // before the definition reaches Definitions.
        container.Definitions.Add(dest);
        return dest;
    }
}
